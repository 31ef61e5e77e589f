using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using Models.Workflow;

namespace BLL.Workflow.Helper
{
    /// <summary>
    /// Sends the rendered request e-mails with .NET's SmtpClient. Whoever composes the program sets
    /// the sender's address and the pickup folder, where each message is written as a file.
    /// </summary>
    public static class MailSender
    {
        public static string From { get; set; }

        public static string PickupDirectory { get; set; }

        public static void Send(EmailTemplateDto emailTemplate, List<EmployeeDto> toMailingList, List<Attachment> attachments = null)
        {
            using (var message = new MailMessage { From = new MailAddress(From), Subject = emailTemplate.Subject, Body = emailTemplate.Body, IsBodyHtml = true })
            using (var client = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = PickupDirectory })
            {
                toMailingList.ForEach(p => message.To.Add(new MailAddress(p.EMail, p.English_Name)));
                attachments?.ForEach(message.Attachments.Add);
                Directory.CreateDirectory(PickupDirectory);
                client.Send(message);
            }
        }
    }
}
