/*
 * Declares two master-request mail operations: one returns an EmailTemplateDto for a master
 * request, its signer and its addressees; the other takes a deleted request's data, a mailing list
 * and optional System.Net.Mail attachments.
 */
using System.Collections.Generic;
using System.Net.Mail;
using Models.Workflow;

namespace BLL.Workflow._IAppServices
{
    public interface IMasterRequestsAppService
    {
        EmailTemplateDto SendMasterRequestEmail(WfMasterRequestDto masterRequest, byte emptype, EmployeeDto signatoryEmployee, List<EmployeeDto> lstMailAddresses, int? afterTrackEmailTemplateCode = null);

        void DeletdequestSendEmail(DataToSendToForDeletedRequest requestType, List<EmployeeDto> toMailingList, int actionBy, bool isSendMail, List<Attachment> attachments = null);
    }
}
