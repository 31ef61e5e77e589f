/*
 * Builds localized email templates for workflow requests: change of section or department,
 * reimbursement, manpower budget, finger area employee and deleted requests. Each of the first
 * four builders reloads the request with its details through its own repository and maps it to a
 * DTO. It then resolves the creator's employee record and picks a template by flow type, or by an
 * explicit code when one is given. Finally it fills a request-specific fields object and renders
 * the body, the optional message template and the subject from it. For deleted requests,
 * DeletdequestSendEmail calls GetEmailTemplateForDeletedRequest, which calls
 * GetDeletedRequestTemplateFields, and the result is sent only when isSendMail is true.
 */
#region Using Directives

using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow.Configrations;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.Entities;
using Microsoft.EntityFrameworkCore;
using Models.Workflow;
using Newtonsoft.Json;
using SST.ArchitectureBase;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Mail;
using BLL.Workflow.Configrations;
using RestSharp;
using WorkFlow.Enums;

#endregion Using Directives

#region Namespace

namespace BLL.Workflow.AppServices
{
    public partial class MasterRequestsAppService : WFCommonRequestFunctions, IMasterRequestsAppService, ILogData
    {
        #region Methods

        #region For Changing Request

        /// <summary>
        /// Returns the rendered template for a change of section or department request; the order
        /// of steps matters because the template lookup needs the creator's level, and rendering
        /// needs the filled fields object.
        /// </summary>
        private EmailTemplateDto GetEmailTemplateForChangeSectionDepartRequest(
           WfMasterRequestDto masterRequest, byte emptype,
           EmployeeDto signatoryEmployee, List<EmployeeDto> lstMailAddresses,
           int? afterTrackEmailTemplateCode = null)
        {
            // A null MasterRequestCode becomes 0 here, so the repository is asked for request 0
            // rather than receiving null.
            var masterRequestOutput = _unitOfWork.ChangeSectionDepartRequestRepo.GetDetails(masterRequest.MasterRequestCode.GetValueOrDefault());
            // The parameter is overwritten with the reloaded DTO, so the caller's object only
            // supplies its MasterRequestCode and every later read uses the freshly loaded details.
            masterRequest = _mapper.Map<WfMasterRequestDto>(masterRequestOutput);
            // A MainType above zero marks a request whose change record hangs off its parent; the
            // record is copied down and the parent reference cleared, so the field code below can
            // always read masterRequest.ChangeSectionDepartRequest.
            if (masterRequest != null && masterRequest.MainType > 0)
            {
                masterRequest.ChangeSectionDepartRequest = masterRequest.ParentRequestNavigation.ChangeSectionDepartRequest;
                masterRequest.ParentRequestNavigation = null;
            }

            //Generate Email:

            int? createdByType = _unitOfWork.EmployeeRepo.GetEmployeeType(0, (int)UserTypes.PersonnelSupervisor, masterRequest.CreatedBy);
            // The request creator is looked up by the same user type as the one used in the
            // line above, so both calls must agree on it. The creator, not the passed signatory,
            // supplies SignatoryName and SignatoryNameAr further down.
            EmployeeDto createdByEmployee = GetEmployeeByUserType(createdByType, (int)UserTypes.PersonnelSupervisor, masterRequest.CreatedBy);

            // 2019-10-09 If $signature is empty set it default to $MasterRequest.CraetedByFullName
            if (signatoryEmployee == null)
            {
                signatoryEmployee = createdByEmployee;
            }

            // The creator's employee info, in the current application language, drives two later
            // steps: its LevelCode selects the template variant and its names can be appended to
            // the subject, so this call must come after createdByEmployee is resolved.
            var requestInfo = _unitOfWork.EmployeeRepo.GetEmployeeInfo(createdByEmployee.EmployeeCode,
                ApplicationContext.AppConfiguration.CurrentLanguage, 0);

            EmailTemplateCodes emailTemplateCode;
            // Flow type 2 selects the manager template, 3 the delegated template, and any other
            // value, including 0 or 1, falls back to the default template.
            switch (emptype)
            {
                case 2:
                    emailTemplateCode = EmailTemplateCodes.ChangeSectionDepartmentRequestManagerFlow;
                    break;

                case 3:
                    emailTemplateCode = EmailTemplateCodes.ChangeSectionDepartmentRequestDelegatedFlow;
                    break;

                default:
                    emailTemplateCode = EmailTemplateCodes.ChangeSectionDepartmentRequestDefaultFlow;
                    break;
            }

            EmailTemplate emailTemplateRepo = null;
            // An explicit template code overrides the flow choice entirely: the template is then
            // fetched by code alone, and neither emptype nor the creator's level is consulted.
            if (afterTrackEmailTemplateCode != null) //2019-11-22
            {
                emailTemplateRepo = _unitOfWork.WfCommenRepo.GetEmailTemplateByCode((int)afterTrackEmailTemplateCode);
            }
            else
            {
                // A null LevelCode is passed as 0, so a creator without a level asks for the
                // level-0 variant of the chosen template code.
                emailTemplateRepo = _unitOfWork.WfCommenRepo.GetEmailTemplate((int)emailTemplateCode, requestInfo.LevelCode.GetValueOrDefault());
            }
            var emailTemplate = _mapper.Map<EmailTemplateDto>(emailTemplateRepo);

            string strMailArabicList;
            string strMailEnglishList;
            // The receiver lists come back as two separate strings, one built from Arabic names
            // and one from English names, for the two language placeholders in the template.
            GetReceiverUser(lstMailAddresses, out strMailArabicList,
                out strMailEnglishList);

            // 2019-10-26 Now automatic generated
            string signatureLink = GetSignatureLink(masterRequest.RequestTypeCodeNavigation, masterRequest.MasterRequestCode.GetValueOrDefault());

            #region Prepare For Email Templates

            // Every property is assigned in both branches below, so a missing navigation yields
            // empty strings in the rendered text instead of leaving a placeholder value unset.
            var emailTemplateFields = new ChangeSectionDepartRequestFields();

            if (masterRequest.ChangeSectionDepartRequest.OldDivisionCodeNavigation != null)
            {
                emailTemplateFields.OldDivisionAr = masterRequest.ChangeSectionDepartRequest.OldDivisionCodeNavigation.Arabic_Name;
                emailTemplateFields.OldDivisionEn = masterRequest.ChangeSectionDepartRequest.OldDivisionCodeNavigation.Name;
            }
            else
            {
                emailTemplateFields.OldDivisionAr = string.Empty;
                emailTemplateFields.OldDivisionEn = string.Empty;
            }

            if (masterRequest.ChangeSectionDepartRequest.NewDivisionCodeNavigation != null)
            {
                emailTemplateFields.NewDivisionAr = masterRequest.ChangeSectionDepartRequest.NewDivisionCodeNavigation.Arabic_Name;
                emailTemplateFields.NewDivisionEn = masterRequest.ChangeSectionDepartRequest.NewDivisionCodeNavigation.Name;
            }
            else
            {
                emailTemplateFields.NewDivisionAr = string.Empty;
                emailTemplateFields.NewDivisionEn = string.Empty;
            }

            if (masterRequest.ChangeSectionDepartRequest.OldDepartmentCodeNavigation != null)
            {
                emailTemplateFields.OldDepartmentAr = masterRequest.ChangeSectionDepartRequest.OldDepartmentCodeNavigation.Arabic_Name;
                emailTemplateFields.OldDepartmentEn = masterRequest.ChangeSectionDepartRequest.OldDepartmentCodeNavigation.Name;
            }
            else
            {
                emailTemplateFields.OldDepartmentAr = string.Empty;
                emailTemplateFields.OldDepartmentEn = string.Empty;
            }

            // The new department and the section are filled together only when the section code is
            // non-empty and both navigations are loaded; for example, a move to a new department
            // with no section leaves all four department and section names empty.
            if (!string.IsNullOrEmpty(masterRequest.ChangeSectionDepartRequest.SectionCode) &&
                masterRequest.ChangeSectionDepartRequest.NewDepartmentCodeNavigation != null &&
                masterRequest.ChangeSectionDepartRequest.SectionCodeNavigation != null)
            {
                emailTemplateFields.NewDepartmentAr = masterRequest.ChangeSectionDepartRequest.NewDepartmentCodeNavigation.Arabic_Name;
                emailTemplateFields.NewDepartmentEn = masterRequest.ChangeSectionDepartRequest.NewDepartmentCodeNavigation.Name;

                emailTemplateFields.SectionNameAr = masterRequest.ChangeSectionDepartRequest.SectionCodeNavigation.Arabic_Name;
                emailTemplateFields.SectionNameEn = masterRequest.ChangeSectionDepartRequest.SectionCodeNavigation.Name;
            }
            else
            {
                emailTemplateFields.NewDepartmentAr = string.Empty;
                emailTemplateFields.NewDepartmentEn = string.Empty;

                emailTemplateFields.SectionNameAr = string.Empty;
                emailTemplateFields.SectionNameEn = string.Empty;
            }

            // A null RequestDate becomes DateTime.MinValue and renders as 0001-01-01; a request
            // dated 5 March 2021 renders as 2021-03-05.
            emailTemplateFields.RequestDate = masterRequest.RequestDate.GetValueOrDefault().ToString("yyyy-MM-dd");
            // The signatory names come from the resolved creator rather than from the
            // signatoryEmployee parameter, so the parameter does not change what is rendered.
            emailTemplateFields.SignatoryName = createdByEmployee.English_Name;
            emailTemplateFields.SignatoryNameAr = createdByEmployee.Arabic_Name;

            emailTemplateFields.ReceiverUserNameAr = strMailArabicList;
            emailTemplateFields.ReceiverUserNameEn = strMailEnglishList;
            #endregion

            // The body is always rendered; the message template is rendered and then passed
            // through HTMLStripper only when it has content, so an empty or null one stays as it
            // was.
            emailTemplate.Body = emailTemplate.Body.RazorParse(emailTemplateFields);
            if (!string.IsNullOrEmpty(emailTemplate.MessageTemplate))
            {
                emailTemplate.MessageTemplate = emailTemplate.MessageTemplate.RazorParse(emailTemplateFields);
                emailTemplate.MessageTemplate = emailTemplate.MessageTemplate.HTMLStripper();
            }

            // Append Data To Subject
            if (emailTemplate.SubjectAppendCode != null)
            {
                string subjectAppend = string.Empty;
                // Only the two known append codes produce text; any other code leaves
                // subjectAppend empty, so the subject still gains a trailing space.
                switch (emailTemplate.SubjectAppendCode.Value)
                {
                    case (byte)SubjectAppendItems.Ar_Name:
                        subjectAppend = requestInfo.Arabic_Name;
                        break;

                    case (byte)SubjectAppendItems.En_Name:
                        subjectAppend = requestInfo.English_Name;
                        break;
                }
                // For example, with the subject "Request" and the English name code, a creator
                // named Sam yields "Request Sam".
                emailTemplate.Subject = emailTemplate.Subject + " " + subjectAppend;
            }

            // The returned DTO is the mapped template with Body, MessageTemplate and Subject
            // replaced by their rendered forms.
            return emailTemplate;
        }
        #endregion

        #region For Reimbursement Request
        /// <summary>
        /// Builds the reimbursement request template; its fields describe the creator as the
        /// employee, using the employee info record rather than the request's own data, apart from
        /// MemberNumber and the date.
        /// </summary>
        private EmailTemplateDto GetEmailTemplateForReimbursementRequest(
            WfMasterRequestDto masterRequest, byte emptype,
            EmployeeDto signatoryEmployee, List<EmployeeDto> lstMailAddresses,
            int? afterTrackEmailTemplateCode = null)
        {
            // As in the other builders, a null request code is passed as 0 and the reloaded DTO
            // replaces the caller's object from here on.
            var masterRequestOutput = _unitOfWork.ReimbursementRequestRepo.GetDetails(masterRequest.MasterRequestCode.GetValueOrDefault());
            masterRequest = _mapper.Map<WfMasterRequestDto>(masterRequestOutput);
            if (masterRequest != null && masterRequest.MainType > 0)
            {
                // A child request, with MainType above zero, takes its reimbursement record from
                // the parent, so MemberNumber below is read from the parent's record.
                masterRequest.ReimbursementRequest = masterRequest.ParentRequestNavigation.ReimbursementRequest;
                masterRequest.ParentRequestNavigation = null;
            }

            //Generate Email:

            int? createdByType = _unitOfWork.EmployeeRepo.GetEmployeeType(0, (int)UserTypes.PersonnelSupervisor, masterRequest.CreatedBy);
            EmployeeDto createdByEmployee = GetEmployeeByUserType(createdByType, (int)UserTypes.PersonnelSupervisor, masterRequest.CreatedBy);

            // 2019-10-09 If $signature is empty set it default to $MasterRequest.CraetedByFullName
            if (signatoryEmployee == null)
            {
                signatoryEmployee = createdByEmployee;
            }

            // The same info record feeds the template level, every employee field below and the
            // subject append, so all of them describe the creator in the current language.
            var requestInfo = _unitOfWork.EmployeeRepo.GetEmployeeInfo(createdByEmployee.EmployeeCode,
               ApplicationContext.AppConfiguration.CurrentLanguage, 0);

            EmailTemplateCodes emailTemplateCode;
            // Flow type 2 picks the reimbursement manager template and 3 the delegated one; all
            // other values use the default.
            switch (emptype)
            {
                case 2:
                    emailTemplateCode = EmailTemplateCodes.ReimbursementRequestManagerFlow;
                    break;

                case 3:
                    emailTemplateCode = EmailTemplateCodes.ReimbursementRequestDelegatedFlow;
                    break;

                default:
                    emailTemplateCode = EmailTemplateCodes.ReimbursementRequestDefaultFlow;
                    break;
            }

            EmailTemplate emailTemplateRepo = null;

            // When a template code is supplied it is used as given, skipping both the flow mapping
            // above and the level filter.
            if (afterTrackEmailTemplateCode != null) //2019-11-22
            {
                emailTemplateRepo = _unitOfWork.WfCommenRepo.GetEmailTemplateByCode((int)afterTrackEmailTemplateCode);
            }
            else
            {
                emailTemplateRepo = _unitOfWork.WfCommenRepo.GetEmailTemplate((int)emailTemplateCode, requestInfo.LevelCode.GetValueOrDefault());
            }
            // AutoMapper copies the repository entity into the DTO that is rendered and returned,
            // so the edits below are made on the DTO.
            var emailTemplate = _mapper.Map<EmailTemplateDto>(emailTemplateRepo);

            string strMailArabicList;
            string strMailEnglishList;
            GetReceiverUser(lstMailAddresses, out strMailArabicList,
                out strMailEnglishList);

            // 2019-10-26 Now automatic generated
            string signatureLink = GetSignatureLink(masterRequest.RequestTypeCodeNavigation, masterRequest.MasterRequestCode.GetValueOrDefault(), 0);

            // The fields object is the model that RazorParse renders the body and message against,
            // so each placeholder the template uses must have a property set here.
            var emailTemplateFields = new ReimbursementRequestFields();
            emailTemplateFields.MemberNumber = masterRequest.ReimbursementRequest.MemberNumber;
            // EmployeeName and the department, section and position names all come from the
            // creator's employee info, in the language chosen when that info was loaded.
            emailTemplateFields.EmployeeName = requestInfo.English_Name;
            emailTemplateFields.EmployeeNameAr = requestInfo.Arabic_Name;
            emailTemplateFields.DepartmentName = requestInfo.DepartmentName;
            emailTemplateFields.DepartmentNameAr = requestInfo.DepartmentNameAr;
            emailTemplateFields.SectionName = requestInfo.SectionName;
            emailTemplateFields.SectionNameAr = requestInfo.SectionNameAr;
            emailTemplateFields.RequestDate = masterRequest.RequestDate.GetValueOrDefault().ToString("yyyy-MM-dd");
            emailTemplateFields.PositionName = requestInfo.PositionName;
            emailTemplateFields.PositionNameAr = requestInfo.PositionNameAr;
            // EmployeeCode is rendered as text; a code of 1042, for example, appears as "1042".
            emailTemplateFields.EmployeeCode = requestInfo.EmployeeCode.ToString();

            // These null-conditional fallbacks yield an empty string when the creator or a name is
            // null, although createdByEmployee has already been dereferenced above.
            emailTemplateFields.SignatoryName = createdByEmployee?.English_Name ?? "";
            emailTemplateFields.SignatoryNameAr = createdByEmployee?.Arabic_Name ?? "";
            emailTemplateFields.ReceiverUserNameAr = strMailArabicList;
            emailTemplateFields.ReceiverUserNameEn = strMailEnglishList;
            emailTemplateFields.SignatureLink = signatureLink;
            // Rendering happens only after every field is assigned, so moving this line earlier
            // would render unset placeholders.
            emailTemplate.Body = emailTemplate.Body.RazorParse(emailTemplateFields);
            if (!string.IsNullOrEmpty(emailTemplate.MessageTemplate))
            {
                emailTemplate.MessageTemplate = emailTemplate.MessageTemplate.RazorParse(emailTemplateFields);
                emailTemplate.MessageTemplate = emailTemplate.MessageTemplate.HTMLStripper();
            }

            // Append Data To Subject
            if (emailTemplate.SubjectAppendCode != null)
            {
                string subjectAppend = string.Empty;
                // The append value uses the creator's names from the same info record that the
                // EmployeeName fields use.
                switch (emailTemplate.SubjectAppendCode.Value)
                {
                    case (byte)SubjectAppendItems.Ar_Name:
                        subjectAppend = requestInfo.Arabic_Name;
                        break;

                    case (byte)SubjectAppendItems.En_Name:
                        subjectAppend = requestInfo.English_Name;
                        break;
                }
                // The suffix is joined with a single space; a subject of "Claim" with the Arabic
                // name code becomes "Claim" followed by a space and the Arabic name.
                emailTemplate.Subject = emailTemplate.Subject + " " + subjectAppend;
            }

            return emailTemplate;
        }
        #endregion

        #region For Manpower Budget Request
        /// <summary>
        /// Builds the manpower budget request template, taking the period, year and section from
        /// the request's budget record and the signatory from the creator.
        /// </summary>
        private EmailTemplateDto GetEmailTemplateForManpowerBudgetRequest(
            WfMasterRequestDto masterRequest, byte emptype,
            EmployeeDto signatoryEmployee, List<EmployeeDto> lstMailAddresses,
            int? afterTrackEmailTemplateCode = null)
        {
            // The budget repository loads the request together with the navigations that the
            // fields below read, including the section of the budget record.
            var masterRequestOutput = _unitOfWork.ManpowerBudgetRequestRepo.GetDetails(masterRequest.MasterRequestCode.GetValueOrDefault());
            masterRequest = _mapper.Map<WfMasterRequestDto>(masterRequestOutput);
            if (masterRequest != null && masterRequest.MainType > 0)
            {
                // For a child request the budget record is taken from the parent before the parent
                // reference is cleared, so the period, year and section reads below use the
                // parent's values.
                masterRequest.WF_ManpowerBudgetRequestNavigations = masterRequest.ParentRequestNavigation.WF_ManpowerBudgetRequestNavigations;
                masterRequest.ParentRequestNavigation = null;
            }

            //Generate Email:

            int? createdByType = _unitOfWork.EmployeeRepo.GetEmployeeType(0, (int)UserTypes.PersonnelSupervisor, masterRequest.CreatedBy);
            EmployeeDto createdByEmployee = GetEmployeeByUserType(createdByType, (int)UserTypes.PersonnelSupervisor, masterRequest.CreatedBy);

            // 2019-10-09 If $signature is empty set it default to $MasterRequest.CraetedByFullName
            if (signatoryEmployee == null)
            {
                signatoryEmployee = createdByEmployee;
            }

            // The creator's employee info supplies the LevelCode for the template lookup and the
            // names for the subject suffix.
            var requestInfo = _unitOfWork.EmployeeRepo.GetEmployeeInfo(createdByEmployee.EmployeeCode,
                ApplicationContext.AppConfiguration.CurrentLanguage, 0);

            EmailTemplateCodes emailTemplateCode;
            // Flow type 2 selects the manpower budget manager template, 3 the delegated template,
            // and anything else the default template.
            switch (emptype)
            {
                case 2:
                    emailTemplateCode = EmailTemplateCodes.ManpowerBudgetRequestManagerFlow;
                    break;

                case 3:
                    emailTemplateCode = EmailTemplateCodes.ManpowerBudgetRequestDelegatedFlow;
                    break;

                default:
                    emailTemplateCode = EmailTemplateCodes.ManpowerBudgetRequestDefaultFlow;
                    break;
            }

            EmailTemplate emailTemplateRepo = null;
            if (afterTrackEmailTemplateCode != null) //2019-11-22
            {
                emailTemplateRepo = _unitOfWork.WfCommenRepo.GetEmailTemplateByCode((int)afterTrackEmailTemplateCode);
            }
            else
            {
                // Without an explicit code, the template is chosen by the flow code together with
                // the creator's level, where a null level is read as 0.
                emailTemplateRepo = _unitOfWork.WfCommenRepo.GetEmailTemplate((int)emailTemplateCode, requestInfo.LevelCode.GetValueOrDefault());
            }
            var emailTemplate = _mapper.Map<EmailTemplateDto>(emailTemplateRepo);

            string strMailArabicList;
            string strMailEnglishList;
            // The Arabic and English receiver strings are built from the same list and only their
            // language differs.
            GetReceiverUser(lstMailAddresses, out strMailArabicList, out strMailEnglishList);

            // 2019-10-26 Now automatic generated
            string signatureLink = GetSignatureLink(masterRequest.RequestTypeCodeNavigation, masterRequest.MasterRequestCode.GetValueOrDefault());


            var emailTemplateFields = new ManpowerBudgetRequestFields();

            // Period is formatted with two digits, so 3 becomes "03" and 12 stays "12"; PYear uses
            // its plain text form, such as "2024".
            emailTemplateFields.Period = masterRequest.WF_ManpowerBudgetRequestNavigations.Period.ToString("00");
            emailTemplateFields.PYear = masterRequest.WF_ManpowerBudgetRequestNavigations.PYear.ToString();
            // The section names come through the budget record's SectionCodeNavigation, so that
            // navigation has to be loaded by GetDetails for these reads to work.
            emailTemplateFields.SectionName = masterRequest.WF_ManpowerBudgetRequestNavigations.SectionCodeNavigation.Name;
            emailTemplateFields.SectionNameAr = masterRequest.WF_ManpowerBudgetRequestNavigations.SectionCodeNavigation.Arabic_Name;

            emailTemplateFields.RequestDate = masterRequest.RequestDate.GetValueOrDefault().ToString("yyyy-MM-dd");
            // An empty string stands in for a missing creator name, so the signatory placeholder
            // renders blank rather than failing.
            emailTemplateFields.SignatoryName = createdByEmployee?.English_Name ?? "";
            emailTemplateFields.SignatoryNameAr = createdByEmployee?.Arabic_Name ?? "";
            emailTemplateFields.ReceiverUserNameAr = strMailArabicList;
            emailTemplateFields.ReceiverUserNameEn = strMailEnglishList;
            emailTemplateFields.SignatureLink = signatureLink;

            // The body and message are rendered against the manpower budget fields, and only a
            // non-empty message template is rendered and stripped.
            emailTemplate.Body = emailTemplate.Body.RazorParse(emailTemplateFields);
            if (!string.IsNullOrEmpty(emailTemplate.MessageTemplate))
            {
                emailTemplate.MessageTemplate = emailTemplate.MessageTemplate.RazorParse(emailTemplateFields);
                emailTemplate.MessageTemplate = emailTemplate.MessageTemplate.HTMLStripper();
            }

            // Append Data To Subject
            if (emailTemplate.SubjectAppendCode != null)
            {
                string subjectAppend = string.Empty;
                // Only the Arabic and English name codes add text; any other code still adds a
                // separating space with nothing after it.
                switch (emailTemplate.SubjectAppendCode.Value)
                {
                    case (byte)SubjectAppendItems.Ar_Name:
                        subjectAppend = requestInfo.Arabic_Name;
                        break;

                    case (byte)SubjectAppendItems.En_Name:
                        subjectAppend = requestInfo.English_Name;
                        break;
                }
                // The subject is extended in place on the returned DTO and not on the stored
                // template entity.
                emailTemplate.Subject = emailTemplate.Subject + " " + subjectAppend;
            }

            return emailTemplate;
        }
        #endregion

        #region For Finger Area Employee Request
        /// <summary>
        /// Builds the finger area employee request template; its fields are the area, check point
        /// log, unit and project codes of the request's finger area record, each rendered as text.
        /// </summary>
        private EmailTemplateDto GetEmailTemplateForFingerAreaEmployeeRequest(
            WfMasterRequestDto masterRequest, byte emptype,
            EmployeeDto signatoryEmployee, List<EmployeeDto> lstMailAddresses,
            int? afterTrackEmailTemplateCode = null)
        {
            // The finger area repository reloads the request by its code, with a null code
            // becoming 0, and the mapped DTO is used from here on.
            var masterRequestOutput = _unitOfWork.FingerAreaEmployeeRequestRepo.GetDetails(masterRequest.MasterRequestCode.GetValueOrDefault());
            masterRequest = _mapper.Map<WfMasterRequestDto>(masterRequestOutput);
            if (masterRequest != null && masterRequest.MainType > 0)
            {
                // A child request reads its finger area record from the parent, and the parent
                // reference is dropped afterwards.
                masterRequest.FingerAreaEmployeeRequestNavigations = masterRequest.ParentRequestNavigation.FingerAreaEmployeeRequestNavigations;
                masterRequest.ParentRequestNavigation = null;
            }

            //Generate Email:

            int? createdByType = _unitOfWork.EmployeeRepo.GetEmployeeType(0, (int)UserTypes.PersonnelSupervisor, masterRequest.CreatedBy);
            EmployeeDto createdByEmployee = GetEmployeeByUserType(createdByType, (int)UserTypes.PersonnelSupervisor, masterRequest.CreatedBy);

            // 2019-10-09 If $signature is empty set it default to $MasterRequest.CraetedByFullName
            if (signatoryEmployee == null)
            {
                signatoryEmployee = createdByEmployee;
            }

            // The creator's level from this info record selects among the level variants of the
            // finger area template.
            var requestInfo = _unitOfWork.EmployeeRepo.GetEmployeeInfo(createdByEmployee.EmployeeCode,
                ApplicationContext.AppConfiguration.CurrentLanguage, 0);

            EmailTemplateCodes emailTemplateCode;
            // Flow type 2 maps to the finger area manager template, 3 to the delegated template,
            // and all other values to the default.
            switch (emptype)
            {
                case 2:
                    emailTemplateCode = EmailTemplateCodes.FingerAreaEmployeeRequestManagerFlow;
                    break;

                case 3:
                    emailTemplateCode = EmailTemplateCodes.FingerAreaEmployeeRequestDelegatedFlow;
                    break;

                default:
                    emailTemplateCode = EmailTemplateCodes.FingerAreaEmployeeRequestDefaultFlow;
                    break;
            }

            EmailTemplate emailTemplateRepo = null;
            // A supplied template code is fetched directly with GetEmailTemplateByCode, so the
            // flow type chosen above has no effect on that path.
            if (afterTrackEmailTemplateCode != null) //2019-11-22
            {
                emailTemplateRepo = _unitOfWork.WfCommenRepo.GetEmailTemplateByCode((int)afterTrackEmailTemplateCode);
            }
            else
            {
                emailTemplateRepo = _unitOfWork.WfCommenRepo.GetEmailTemplate((int)emailTemplateCode, requestInfo.LevelCode.GetValueOrDefault());
            }
            var emailTemplate = _mapper.Map<EmailTemplateDto>(emailTemplateRepo);

            string strMailArabicList;
            string strMailEnglishList;
            GetReceiverUser(lstMailAddresses, out strMailArabicList,
                out strMailEnglishList);


            // 2019-10-26 Now automatic generated
            string signatureLink = GetSignatureLink(masterRequest.RequestTypeCodeNavigation, masterRequest.MasterRequestCode.GetValueOrDefault());

            var emailTemplateFields = new FingerAreaEmployeeRequestFields();

            // The codes are rendered with ToString, so for example an area code of 7 appears as
            // "7" in the message.
            emailTemplateFields.FingerAreaCode = masterRequest.FingerAreaEmployeeRequestNavigations.FingerAreaCode.ToString();
            emailTemplateFields.FingerAreaCheckPointLogCode = masterRequest.FingerAreaEmployeeRequestNavigations.FingerAreaCheckPointLogCode.ToString();
            emailTemplateFields.UnitCode = masterRequest.FingerAreaEmployeeRequestNavigations.UnitCode.ToString();
            emailTemplateFields.ProjectCode = masterRequest.FingerAreaEmployeeRequestNavigations.ProjectCode.ToString();

            // The date uses the yyyy-MM-dd pattern shared by all the builders, so a missing date
            // again shows as 0001-01-01.
            emailTemplateFields.RequestDate = masterRequest.RequestDate.GetValueOrDefault().ToString("yyyy-MM-dd");
            emailTemplateFields.SignatoryName = createdByEmployee?.English_Name ?? "";
            emailTemplateFields.SignatoryNameAr = createdByEmployee?.Arabic_Name ?? "";
            emailTemplateFields.ReceiverUserNameAr = strMailArabicList;
            emailTemplateFields.ReceiverUserNameEn = strMailEnglishList;
            emailTemplateFields.SignatureLink = signatureLink;

            // The body is rendered first, then the optional message template, which is also passed
            // through HTMLStripper after rendering.
            emailTemplate.Body = emailTemplate.Body.RazorParse(emailTemplateFields);
            if (!string.IsNullOrEmpty(emailTemplate.MessageTemplate))
            {
                emailTemplate.MessageTemplate = emailTemplate.MessageTemplate.RazorParse(emailTemplateFields);
                emailTemplate.MessageTemplate = emailTemplate.MessageTemplate.HTMLStripper();
            }

            // Append Data To Subject
            if (emailTemplate.SubjectAppendCode != null)
            {
                string subjectAppend = string.Empty;
                // The subject suffix is the creator's Arabic or English name, chosen by the
                // template's SubjectAppendCode.
                switch (emailTemplate.SubjectAppendCode.Value)
                {
                    case (byte)SubjectAppendItems.Ar_Name:
                        subjectAppend = requestInfo.Arabic_Name;
                        break;

                    case (byte)SubjectAppendItems.En_Name:
                        subjectAppend = requestInfo.English_Name;
                        break;
                }
                // The subject always gains a space once an append code is set, even when that code
                // matches neither name case.
                emailTemplate.Subject = emailTemplate.Subject + " " + subjectAppend;
            }

            return emailTemplate;
        }
        #endregion

        #region For Deleted Request
        /// <summary>
        /// Renders the template for a deleted request; unlike the other builders it takes the
        /// template code from the caller and needs no employee lookup.
        /// </summary>
        private EmailTemplateDto GetEmailTemplateForDeletedRequest(DataToSendToForDeletedRequest requestType,
            EmailTemplateCodes emailTemplateCodes, List<EmployeeDto> lstMailAddresses)
        {

            // The template is looked up by code alone, with no flow type or creator level
            // involved.
            var emailTemplateRepo = _unitOfWork.WfCommenRepo.GetEmailTemplate((int)emailTemplateCodes);
            var emailTemplate = _mapper.Map<EmailTemplateDto>(emailTemplateRepo);

            // The fields model carries only the request type names and the request date, so the
            // body can use only those placeholders.
            var emailTemplateFields = GetDeletedRequestTemplateFields(requestType, lstMailAddresses);


            emailTemplate.Body = emailTemplate.Body.RazorParse(emailTemplateFields);
            if (!string.IsNullOrEmpty(emailTemplate.MessageTemplate))
            {
                emailTemplate.MessageTemplate = emailTemplate.MessageTemplate.RazorParse(emailTemplateFields);
                emailTemplate.MessageTemplate = emailTemplate.MessageTemplate.HTMLStripper();
            }

            // Append Data To Subject
            if (emailTemplate.SubjectAppendCode != null)
            {
                string subjectAppend = string.Empty;
                // For deleted requests the subject suffix is the request type name, not a person's
                // name: the Arabic code appends RequestTypeName and the English code appends
                // RequestTypeNameEn.
                switch (emailTemplate.SubjectAppendCode.Value)
                {
                    case (byte)SubjectAppendItems.Ar_Name:
                        subjectAppend = requestType.RequestTypeName;
                        break;

                    case (byte)SubjectAppendItems.En_Name:
                        subjectAppend = requestType.RequestTypeNameEn;
                        break;
                }
                // As in the other builders, an unmatched append code still adds a trailing space
                // to the subject.
                emailTemplate.Subject = emailTemplate.Subject + " " + subjectAppend;
            }

            return emailTemplate;
        }
        /// <summary>
        /// The static helper builds the deleted request fields from the request type data; the
        /// mailing list only affects the local receiver strings.
        /// </summary>
        private static DeletedRequestFields GetDeletedRequestTemplateFields(DataToSendToForDeletedRequest requestType, List<EmployeeDto> lstMailAddresses)
        {
            string strMailArabicList;
            string strMailEnglishList;

            // A single recipient gives that person's names, and an empty list gives empty strings.
            if (lstMailAddresses.Count > 1)
            {
            }
            else if (lstMailAddresses.Count == 1)
            {
                strMailArabicList = lstMailAddresses[0].Arabic_Name;
                strMailEnglishList = lstMailAddresses[0].English_Name;
            }
            else
            {
                strMailArabicList = string.Empty;
                strMailEnglishList = string.Empty;
            }

            // The date is formatted as yyyy-MM-dd, so a request dated 9 January 2022 renders as
            // 2022-01-09.
            return new DeletedRequestFields
            {
                RequestTypeName = requestType.RequestTypeName,
                RequestTypeNameEn = requestType.RequestTypeNameEn,
                RequestDate = requestType.RequestDate.ToString("yyyy-MM-dd")
            };
        }

        #region Protected Functions

        /// <summary>
        /// The creator's name and the rendered template are both produced here from actionBy and
        /// the mailing list; the template is sent, with the attachments, when isSendMail is true.
        /// </summary>
        protected void DeletdequestSendEmail(DataToSendToForDeletedRequest requestType, List<EmployeeDto> toMailingList, int actionBy, bool isSendMail, List<Attachment> attachments = null)
        {
            string employeeFullNameInput = GetEmployeeNameByUserId(actionBy);

            // The generic deleted-request template code is used for every request type; the type
            // affects only the names and the date filled into it.
            EmailTemplateDto emailTemplate = GetEmailTemplateForDeletedRequest(requestType, EmailTemplateCodes.RequestDeletedGeneric, toMailingList);
            // When isSendMail is false the template is still loaded and rendered but nothing is
            // sent; attachments default to null and are passed to MailSender as given.
            if (isSendMail)
                MailSender.Send(emailTemplate, toMailingList, attachments);
        }

        #endregion Protected Functions

        #endregion For Deleted Request

        #endregion Methods
    }
}
#endregion Namespace
