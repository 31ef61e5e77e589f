namespace SharedKernel.Global
{
    public enum WhatsAppNotificationSettings
    {
        /// <summary>
        /// Values are explicit, so stored or configured settings keep their meaning if members are
        /// reordered or added.
        /// </summary>
        Default = 99,
        Valreza = 100
    }
}
