/*
 * Declares a contract for types carrying a readable, writable SendMailData value.
 */
namespace SharedKernel.Global.SendEmailSetting
{
    public interface ISendMailData
    {
        SendMailData SendMailData { get; set; }
    }
}
