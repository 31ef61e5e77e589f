namespace DAL.Workflow.ApplicationContext
{
    /// <summary>
    /// Settings of the running program, set from the settings file by whoever composes it.
    /// </summary>
    public static class AppConfiguration
    {
        public static Languages CurrentLanguage { get; set; } = Languages.Arabic;

        /// <summary>
        /// Whether years and months are counted in Hijri dates.
        /// </summary>
        public static bool IsHijri { get; set; }
    }
}
