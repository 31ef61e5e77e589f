/*
 * Defines WhatsApp notification setting choices with explicit integer values.
 */
namespace SharedKernel.Global
{
    public enum WhatsAppNotificationSettings
    {
        /// <summary>
        /// An uninitialized value of this enum is 0, which matches neither member.
        /// </summary>
        Default = 99,
        Valreza = 100
    }
}
