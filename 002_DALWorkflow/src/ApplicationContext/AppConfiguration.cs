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

        /// <summary>
        /// The Azure blob storage of user images and request attachments, used when the
        /// WFWorkedAzure setting is on.
        /// </summary>
        public static string AzureStorageConnectionString { get; set; }

        /// <summary>
        /// The local folder of user images and request attachments otherwise, one subfolder per
        /// blob container.
        /// </summary>
        public static string LocalFilesFolder { get; set; }
    }
}
