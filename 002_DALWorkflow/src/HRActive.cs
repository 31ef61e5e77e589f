namespace DAL.Workflow
{
    /// <summary>
    /// The employee's active flag, as the HRStatus table marks active statuses with 1.
    /// </summary>
    public enum HRActive
    {
        Active = 1
    }
}
