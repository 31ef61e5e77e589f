namespace DAL.Workflow.ApplicationContext
{
    /// <summary>
    /// Settings of the running program, set from the settings file by whoever composes it.
    /// </summary>
    public static class AppConfiguration
    {
        public static Languages CurrentLanguage { get; set; } = Languages.Arabic;
    }
}
