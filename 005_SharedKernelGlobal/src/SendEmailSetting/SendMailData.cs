/*
 * Two public boolean fields, both false until a caller sets them.
 */
namespace SharedKernel.Global.SendEmailSetting
{
    public class SendMailData
    {
        public bool IsSendMail;

        public bool IsGeneralPassword;
    }
}
