using System;
using DAL.Workflow.Entities;

namespace DAL.Workflow.IRepositories
{
    /// <summary>
    /// Look-ups that the request services share: templates, request types, tracks and settings.
    /// </summary>
    public partial interface IWfCommenRepo : IDisposable
    {
        EmailTemplate GetEmailTemplate(int templateCode, byte levelCode = 0, int? requestTypeId = null, int trackCode = 0);
        EmailTemplate GetEmailTemplateByCode(int templateCode);
        WfRequestType GetRequestType(int requestTypeId);
        MobileNotificationTemplate GetTemplateByNotificationTypeForRequest(int notificationTemplateCode, int requestType, int trackCode = 0);
    }
}
