using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DALTATO.Firebase;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;

namespace BLL.Workflow.AppServices
{
    public partial class WFCommonRequestFunctions
    {
        /// <summary>
        /// The folder that request attachments are saved in, by request type and request id. Whoever
        /// composes the program sets it.
        /// </summary>
        public static string AttachmentsFolder { get; set; }

        /// <summary>
        /// Sends the rendered request e-mail to its addressees that have an e-mail address.
        /// </summary>
        protected void SendRequestMail(SendCommonMailDto mail)
        {
            var addressees = mail.lstMailAddresses.Where(p => !string.IsNullOrEmpty(p.EMail)).ToList();
            if (addressees.Count > 0)
                MailSender.Send(mail.EmailTemplateDto, addressees);
        }

        /// <summary>
        /// Pushes the rendered notification, in the current language, with its request data to its
        /// users.
        /// </summary>
        protected void SendFirebaseNotification(FirebaseNotificationCommenDto notification)
        {
            SendPush(notification.MobileNotificationTemplate, notification.FirebaseRequestDataDto, notification.UserIdz);
        }

        /// <summary>
        /// Pushes a rendered template, in the current language, with its data to the users.
        /// </summary>
        protected static void SendPush(MobileNotificationTemplateDto template, FirebaseRequestDataDto data, List<int> userIds)
        {
            bool arabic = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic;
            FirebaseNotificationSender.Send(arabic ? template.Arabic_Title : template.Title, arabic ? template.Arabic_Body : template.Body, data, userIds);
        }

        /// <summary>
        /// Writes the files that carry content into the attachments folder of the request.
        /// </summary>
        protected async Task SaveAttachmentListFiles(List<RequestsFileDto> files, double requestId, int requestTypeCode)
        {
            if (files == null)
                return;
            string folder = Path.Combine(AttachmentsFolder, requestTypeCode.ToString(), requestId.ToString());
            foreach (var file in files.Where(p => p.FileContent != null))
            {
                Directory.CreateDirectory(folder);
                await File.WriteAllBytesAsync(Path.Combine(folder, file.FileName), file.FileContent);
            }
        }
    }
}
