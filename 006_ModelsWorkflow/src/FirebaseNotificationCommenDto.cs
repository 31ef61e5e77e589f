/*
 * Carries a push notification about a request: recipients as user ids and employees, rendered
 * templates and a FirebaseRequestDataDto payload; both classes only hold settable properties.
 */
using System;
using System.Collections.Generic;

namespace Models.Workflow
{
    /// <summary>
    /// A push notification about a request: who gets it, its rendered templates and its data.
    /// </summary>
    public class FirebaseNotificationCommenDto
    {
        /// <summary>
        /// The lists start null, as no initialiser sets them, so readers must check before
        /// iterating.
        /// </summary>
        public List<int> UserIdz { get; set; }

        public int RequestType { get; set; }

        public int TrackCode { get; set; }

        public List<EmployeeDto> MailingList { get; set; }

        public int NotificationTemplateCode { get; set; }

        public string SignatureLink { get; set; }

        /// <summary>
        /// The payload object is also null until set.
        /// </summary>
        public FirebaseRequestDataDto FirebaseRequestDataDto { get; set; }

        public int NextUserId { get; set; }

        public int AddBy { get; set; }

        public int EmployeeCode { get; set; }

        public DateTime RequestDate { get; set; }

        public int CurrentUserCode { get; set; }

        /// <summary>
        /// A second recipient list and template, held apart from UserIdz and
        /// MobileNotificationTemplate.
        /// </summary>
        public List<int> UsersNotifAfterTrack { get; set; }

        public MobileNotificationTemplateDto MobileNotificationTemplate { get; set; }

        public MobileNotificationTemplateDto MobileNotificationTemplateAfterTrack { get; set; }
    }

    /// <summary>
    /// The data payload of a push notification.
    /// </summary>
    public class FirebaseRequestDataDto
    {
        public long RequestId { get; set; }

        public long SignatureId { get; set; }

        public int RequestType { get; set; }

        public int StepNumber { get; set; }

        public byte RequestStatus { get; set; }
    }
}
