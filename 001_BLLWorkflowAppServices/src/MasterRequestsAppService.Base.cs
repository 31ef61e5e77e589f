/*
 * Sends a master request's e-mail. The request's type picks the builder that renders the template,
 * the result is mailed to the given list, and the template is returned to the caller. The explicit
 * interface member hands the deleted-request mail to the class's own method of the same name.
 */
using System.Collections.Generic;
using System.Net.Mail;
using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow.Helper;
using DAL.Workflow;
using Models.Workflow;

namespace BLL.Workflow.AppServices
{
    public partial class MasterRequestsAppService
    {
        /// <summary>
        /// The signature that every type's template builder shares, so that one table can hold all
        /// of them.
        /// </summary>
        private delegate EmailTemplateDto EmailTemplateBuilder(WfMasterRequestDto masterRequest, byte emptype, EmployeeDto signatoryEmployee, List<EmployeeDto> lstMailAddresses, int? afterTrackEmailTemplateCode);

        public MasterRequestsAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
        }

        /// <summary>
        /// Builds the e-mail of the master request by its request type and sends it to the mailing
        /// list; the rendered template is returned.
        /// </summary>
        public EmailTemplateDto SendMasterRequestEmail(WfMasterRequestDto masterRequest, byte emptype, EmployeeDto signatoryEmployee, List<EmployeeDto> lstMailAddresses, int? afterTrackEmailTemplateCode = null)
        {
            // The table is built anew on each call. A request type that is not in it makes the
            // lookup below throw KeyNotFoundException.
            var builders = new Dictionary<MasterRequestTypes, EmailTemplateBuilder>
            {
                [MasterRequestTypes.ChangeSectionDepartRequest] = GetEmailTemplateForChangeSectionDepartRequest,
                [MasterRequestTypes.ReimbursementRequest] = GetEmailTemplateForReimbursementRequest,
                [MasterRequestTypes.ManpowerBudgetRequest] = GetEmailTemplateForManpowerBudgetRequest,
                [MasterRequestTypes.FingerAreaEmployeeRequest] = GetEmailTemplateForFingerAreaEmployeeRequest
            };
            // RequestTypeCode is cast to MasterRequestTypes. For example, a reimbursement request
            // runs GetEmailTemplateForReimbursementRequest with all five arguments.
            var emailTemplate = builders[(MasterRequestTypes)masterRequest.RequestTypeCode](masterRequest, emptype, signatoryEmployee, lstMailAddresses, afterTrackEmailTemplateCode);
            // The message goes to the same list that the builder received.
            MailSender.Send(emailTemplate, lstMailAddresses);
            return emailTemplate;
        }

        /// <summary>
        /// This member is implemented explicitly, so it is reached only through
        /// IMasterRequestsAppService. It passes its arguments unchanged to the class's
        /// DeletdequestSendEmail.
        /// </summary>
        void IMasterRequestsAppService.DeletdequestSendEmail(DataToSendToForDeletedRequest requestType, List<EmployeeDto> toMailingList, int actionBy, bool isSendMail, List<Attachment> attachments)
            => DeletdequestSendEmail(requestType, toMailingList, actionBy, isSendMail, attachments);
    }
}
