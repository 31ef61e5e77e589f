namespace DAL.Workflow
{
    /// <summary>
    /// The interface languages; the SQL takes 1 for Arabic names and anything else for English.
    /// </summary>
    public enum Languages
    {
        Arabic = 1,
        English = 2
    }
}
