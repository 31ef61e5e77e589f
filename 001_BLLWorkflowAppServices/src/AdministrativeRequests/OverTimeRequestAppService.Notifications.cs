using System;
using System.Collections.Generic;
using System.Linq;
using DAL.Workflow;
using BLL.Workflow.Helper;
using Models.Workflow;
using WorkFlow.Enums;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public partial class OverTimeRequestAppService
    {
        /// <summary>
        /// Mails a saved signature: the next signer gets the sending template, the request's
        /// creator the decision's template and, once the request has its final outcome, the
        /// employees of the track's after-track user types the after-track template. Returns the
        /// users of those after-track employees, for their push notification.
        /// </summary>
        public List<int> SendSignaturedMail(SignatureMailDto mail)
        {
            if (mail.NextUserTrackCode > 0 && mail.sendingEmailTemplate != null)
                SendSignatureMail(mail.sendingEmailTemplate, new List<EmployeeDto> { GetUserEmployee(mail.NextUserTrackCode) });
            SendSignatureMail(mail.emailTemplate, new List<EmployeeDto> { GetUserEmployee(mail.RequestCreatedBy) });

            var usersNotifAfterTrack = new List<int>();
            var track = _unitOfWork.TrackRepo.GetById(mail.TrackCode);
            if (mail.DepartmentApproval == (byte)RequestStatusEnum.UnderProcedure || track == null || string.IsNullOrEmpty(track.SendEmailAfterTrackToUserTypes))
                return usersNotifAfterTrack;
            var afterTrackEmployees = track.SendEmailAfterTrackToUserTypes.Split(',').Select(int.Parse)
                .Select(userType => GetEmployeeByUserType(_unitOfWork.EmployeeRepo.GetEmployeeType(mail.EmployeeId, userType), userType))
                .Where(p => p != null).ToList();
            SendSignatureMail(mail.emailTemplateAfterTrack, afterTrackEmployees);
            foreach (var employee in afterTrackEmployees)
            {
                var userId = _unitOfWork.EmployeeRepo.GetEmployeeInfo(employee.EmployeeCode, ApplicationContext.AppConfiguration.CurrentLanguage, 0).UserId;
                if (userId != null)
                    usersNotifAfterTrack.Add(userId.Value);
            }
            return usersNotifAfterTrack;
        }

        /// <summary>
        /// Pushes a saved signature: the decision's template to the request's creator and the next
        /// signer, and the after-track template to the users notified after the track.
        /// </summary>
        public void SendFirebaseNotificationSig(FirebaseNotificationCommenDto notification)
        {
            var users = new List<int> { notification.AddBy };
            if (notification.NextUserId > 0)
                users.Add(notification.NextUserId);
            SendPush(notification.MobileNotificationTemplate, notification.FirebaseRequestDataDto, users);
            if (notification.MobileNotificationTemplateAfterTrack != null && notification.UsersNotifAfterTrack.Count > 0)
                SendPush(notification.MobileNotificationTemplateAfterTrack, notification.FirebaseRequestDataDto, notification.UsersNotifAfterTrack);
        }

        /// <summary>
        /// The employee of a user account, as the signature services find a signatory.
        /// </summary>
        private EmployeeDto GetUserEmployee(int userId)
        {
            var employeeCode = _unitOfWork.EmployeeRepo.GetEmployeeType(0, (int)UserTypes.PersonnelSupervisor, userId);
            return GetEmployeeByUserType(employeeCode, (int)UserTypes.PersonnelSupervisor, userId);
        }

        private static void SendSignatureMail(EmailTemplateDto template, List<EmployeeDto> to)
        {
            to = to.Where(p => p != null).ToList();
            if (template?.Body != null && to.Count > 0)
                MailSender.Send(template, to);
        }
    }
}
