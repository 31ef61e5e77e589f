/*
 * Saves a combined vacation request for one employee or for each code in a comma-separated list,
 * then notifies the first approvers. SaveVacationRequest first runs CheckValidation and
 * CheckCombinedVacationDetails for every employee and keeps a mapped copy for each one. Inside one
 * ambient transaction it then gives each copy a unit number or deletes dropped details, adds or
 * edits one row per detail, stores files, records signatures or a replacement, and commits the
 * unit of work. The collected audit rows are logged after the scope completes, and mail and
 * Firebase notices follow unless the request is displayed from the signature screen.
 */
using AutoMapper;
using BLL.Workflow.Helper;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.IRepositories.BasicData;
using DAL.Workflow;
using Logging;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.AttendanceRequests.Resource;
using Models.Workflow.Resource;
using Models.Workflow;
using DALTATO.ExtensionMethods;
using DALTATO.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using DAL.Workflow.Models;
using Models.Workflow.Employees;
using WorkFlow.Enums;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    public partial class CombinedVacationRequestAppService : WFCommonRequestFunctions, ICombinedVacationRequestAppService, ILogData, ISendMailData
    {
        /// <summary>
        /// The input DTO is reused as a working object: its EmployeeId and TrackCode are
        /// overwritten for each employee before validation. A UnitNumber of 0 means a new request,
        /// and any other value edits that unit. Any exception is rethrown as a CustomException that
        /// carries only the message.
        /// </summary>
        public async Task SaveVacationRequest(CombinedVacationRequestDto combinedVacationRequest)
        {
            // Hands the log context to the unit of work before any repository work, so every
            // commit made below runs with it.
            _unitOfWork.LogData = LogData;
            try
            {
                List<int> lstEmployeeCode = new List<int>();
                if (!string.IsNullOrEmpty(combinedVacationRequest.EmployeeCodes))
                {
                    // For example, "12,15" gives [12, 15]. An entry that is not a number makes
                    // int.Parse throw, and the catch at the end rewraps that error.
                    lstEmployeeCode = combinedVacationRequest.EmployeeCodes.Split(',').Select(int.Parse).ToList();
                }
                else
                {
                    // With no code list, the request covers only the EmployeeId already on the
                    // DTO.
                    lstEmployeeCode.Add(combinedVacationRequest.EmployeeId);
                }
                bool isAdd = combinedVacationRequest.UnitNumber == 0 ? true : false;

                // Filled once before the loop, so every employee copy mapped below carries the
                // same Hijri add date.
                if (string.IsNullOrEmpty(combinedVacationRequest.AddDateHijri))
                    combinedVacationRequest.AddDateHijri = DateUtilities.ConvertDateToHijri(combinedVacationRequest.AddDate, 0);

                List<CombinedVacationRequestDto> combindVacationLst = new List<CombinedVacationRequestDto>();
                CombinedVacationRequestDto empVacation;
                foreach (int empCode in lstEmployeeCode)
                {
                    // TrackCode is reset so that CheckCombinedVacationDetails looks up this
                    // employee's own track and does not inherit the previous employee's.
                    combinedVacationRequest.EmployeeId = empCode;
                    combinedVacationRequest.TrackCode = 0;
                    // Every employee is validated before the transaction opens, so one failing
                    // employee stops the whole batch before anything is written.
                    CheckValidation(combinedVacationRequest, isAdd);
                    CheckCombinedVacationDetails(combinedVacationRequest, isAdd);

                    // The copy is taken after validation, so it holds the track code and detail
                    // changes made for this employee. The mapped object, not the shared input, is
                    // what the loop below saves.
                    empVacation = _mapper.Map<CombinedVacationRequestDto, CombinedVacationRequestDto>(combinedVacationRequest);
                    combindVacationLst.Add(empVacation);
                }
                // Read once for the whole batch. It decides whether each unit goes through
                // replacement approval or ordinary signatures.
                bool configReplacementApprove = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFReplacementApprove)));
                List<AuditDataModel> logLst = new List<AuditDataModel>();
                List<EmployeeSendEmailModel> toMailingListEmployee = new List<EmployeeSendEmailModel>();
                List<int> userIdz = new List<int>();
                // Async flow is enabled so the ambient transaction follows the awaited
                // SaveReplacementEmployee and SaveSignatures calls. Without it, work resumed after
                // an await would run outside the scope.
                TransactionOptions transactionOptions = new TransactionOptions
                {
                    IsolationLevel = IsolationLevel.ReadCommitted,
                    Timeout = TransactionManager.MaximumTimeout
                };
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions, TransactionScopeAsyncFlowOption.Enabled))
                {
                    foreach (CombinedVacationRequestDto vacation in combindVacationLst)
                    {
                        if (isAdd)
                        {
                            // On add, each employee gets its own unit number, read from the
                            // repository inside the transaction.
                            vacation.UnitNumber = _unitOfWork.CombinedVacationRequestRepo.GetMaxUnitNumber();
                        }
                        else
                        {
                            // On edit, stored details that are no longer in the request are
                            // deleted before any detail is saved. Their audit rows are kept for
                            // the log.
                            logLst.AddRange(DeleteVacationNotFound(vacation));
                        }

                        foreach (CombinedVacationsRequestDetailDto vacationReq in vacation.CombinedVacationsRequestDetails)
                        {
                            // Runs before each save because Add and Edit receive only the
                            // unit-level DTO, not the detail itself.
                            PrepareVacationModelForSave(vacation, vacationReq);
                            // save Vacation
                            if (vacationReq.VacationRequestId != 0 && !isAdd)
                            {
                                logLst.AddRange(Edit(vacation));
                            }
                            else
                            {
                                // The id is cleared so that Add creates a new row, and the new id
                                // is written back to the detail. For example, a new unit with two
                                // details runs Add twice, and each detail gets its own id.
                                vacation.VacationRequestId = null;
                                logLst.AddRange(Add(vacation));
                                vacationReq.VacationRequestId = vacation.VacationRequestId.GetValueOrDefault();
                            }
                        }
                        // Files are saved once per unit, after all of its details.
                        SaveRequestsFiles(vacation, isAdd);
                        // For a unit displayed from the signature screen, this loop records no
                        // signatures, builds no mail model and makes no commit of its own.
                        if (!vacation.DisplayFromSig)
                        {
                            var responseList = new List<EmployeeDto>();
                            // The replacement route needs both the config switch and a replacement
                            // code on the unit. Otherwise the unit goes through signatures.
                            if (configReplacementApprove && vacation.ReplacementEmployeeCode.HasValue)
                            {
                                // Replacement
                                responseList = await SaveReplacementEmployee(vacation, isAdd);
                            }
                            else
                            {
                                // Signature
                                responseList = await SaveSignatures(vacation, isAdd);
                            }

                            // Every employee's mail model receives the same userIdz list instance.
                            toMailingListEmployee.Add(PrepareSendEmailModel(vacation, userIdz, responseList));
                            // Commits run for each employee inside the scope, but they become
                            // durable only when Complete is called. If an exception escapes first,
                            // disposing the scope rolls all of them back.
                            logLst.AddRange(_unitOfWork.CommitTransaction());
                        }
                    }

                    scope.Complete();
                }


                // Runs only after the scope has completed, so audit rows are logged only for a
                // save that finished.
                _unitOfWork.LogSaveChangesData(logLst);
                if (!combinedVacationRequest.DisplayFromSig)
                {
                    // Notices are sent after the transaction, so none go out when the save fails.
                    // The check uses the input DTO's DisplayFromSig flag.
                    await SendEmailAndFirebaseNotif(combindVacationLst, toMailingListEmployee);
                }
            }
            catch (Exception ex)
            {
                throw new CustomException(ex.Message);
            }

        }

        /// <summary>
        /// For each saved copy, this stores its attachment files, finds its mail model by employee
        /// code, and sends mail and a Firebase notice according to the request type's flags.
        /// </summary>
        private async Task SendEmailAndFirebaseNotif(List<CombinedVacationRequestDto> combindVacationLst, List<EmployeeSendEmailModel> toMailingListEmployee)
        {
            // The request type is read once and serves both the mail and mobile flags and the
            // signature link.
            DAL.Workflow.Entities.WfRequestType requestType = _unitOfWork.WfCommenRepo.GetRequestType((int)WfRequestTypeEnum.CombinedVacationsRequest);
            WfRequestTypeDto requestTypeDto = _mapper.Map<WfRequestTypeDto>(requestType);
            foreach (var empVacation in combindVacationLst)
            {
                // Attachments are stored under the unit number with the plain Vacation request
                // type code.
                await SaveAttachmentListFiles(empVacation.RequestsFiles, empVacation.UnitNumber, (int)WfRequestTypeEnum.Vacation);
                // The match is by employee code, so a code that appears twice in the input list
                // returns the first model both times.
                EmployeeSendEmailModel empSendEmailModel = toMailingListEmployee.FirstOrDefault(x => x.EmployeeCode == empVacation.EmployeeId);
                var toMailingList = empSendEmailModel.ToMailingList;
                if (requestType.SendEmailNotification)
                    SendMail(empVacation, toMailingList, EmailTemplateCodes.VacationRequestExecutionApproverRequired);

                if (requestType.IsMobile)
                {
                    // Looks up the signature id linked to this copy's vacation request id, for use
                    // in the notification payload.
                    long signatureId = _unitOfWork.CombinedVacationsRequestSignatureRepo.GetSignatureIdForNotificationFirstSign(empVacation.VacationRequestId.GetValueOrDefault());
                    // RequestId here is the unit number, as set in PrepareSendEmailModel, while
                    // the signature lookup above uses VacationRequestId.
                    var notificationObj = new FirebaseNotificationCommenDto
                    {
                        UserIdz = empSendEmailModel.UserIdz,
                        RequestType = (int)WfRequestTypeEnum.CombinedVacationsRequest,
                        TrackCode = empSendEmailModel.TrackCode,
                        MailingList = toMailingList,
                        NotificationTemplateCode = (int)NotificationTemplateCodes.SignatureRequiredVacationNotification,
                        SignatureLink = GetSignatureLink(requestTypeDto, empVacation.UnitNumber, 0),
                        FirebaseRequestDataDto = new FirebaseRequestDataDto
                        {
                            RequestId = empSendEmailModel.RequestId,
                            SignatureId = signatureId,
                            RequestType = (int)WfRequestTypeEnum.CombinedVacationsRequest,
                            StepNumber = 1,
                        },
                    };
                    SendFirebaseNotification(empVacation, notificationObj);
                }
            }
        }

        /// <summary>
        /// Validates the details of one employee's request and fills derived fields. It reads six
        /// config values on every call, so once per employee, and sets the track code, possibly
        /// splitting the request. It then checks each detail for overlaps, date windows,
        /// replacements, duplicate requests and existing leave transactions. Any failure is a
        /// CustomException, and most of these messages carry the employee code.
        /// </summary>
        private void CheckCombinedVacationDetails(CombinedVacationRequestDto vacationRequest, bool isAdd)
        {
            VacationRequestConfigParameter configParameter = new VacationRequestConfigParameter();
            // Convert.ToBoolean reads a null value as false and throws on text other than true or
            // false. The Int32 value below likewise reads null as 0.
            configParameter.WFWorkByVacationTracks = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFWorkByVacationTracks)));
            configParameter.WFAllowMultipleVacationRequest = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFAllowMultipleVacationRequest)));
            configParameter.VacCheckCalculationWays = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.VacCheckCalculationWays)));
            configParameter.WFReplacementApprove = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFReplacementApprove)));
            configParameter.VacOverlappingVacation = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.VacOverlappingVacation)));
            configParameter.VacBalanceCalcPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.VacBalanceCalcPeriod)));
            bool isWfWorkByVacationTracks = configParameter.WFWorkByVacationTracks;
            bool addForFatherAndMotherOnlyVacation = configParameter.WFAllowMultipleVacationRequest;

            bool vacCheckCalculationWays = configParameter.VacCheckCalculationWays;
            int VacBalanceCalcPeriod = configParameter.VacBalanceCalcPeriod;

            // العمل بالمسارات
            if (vacationRequest.TrackCode == 0)
            {
                // SaveVacationRequest always sets TrackCode to 0 first, so from that path this
                // default employee track is always looked up.
                var trackCode = _unitOfWork.WfCommenRepo.GetEmployeeTrackCode(vacationRequest.EmployeeId, (int)WfRequestTypeEnum.Vacation, false);
                vacationRequest.TrackCode = trackCode;
            }
            if (isWfWorkByVacationTracks && vacationRequest.CombinedVacationsRequestDetails.Count == 1)
            {
                // With a single detail, a track tied to its vacation type replaces the default. A
                // result of 0 means no such track exists, and the default stays.
                int trackCode = _unitOfWork.WfCommenRepo.GetVacationEmployeeTrackCode(vacationRequest.EmployeeId, (int)WfRequestTypeEnum.Vacation, vacationRequest.CombinedVacationsRequestDetails[0].VacationTypeId);
                if (trackCode != 0)
                {
                    vacationRequest.TrackCode = trackCode;

                }
            }
            if (addForFatherAndMotherOnlyVacation)
            {
                // The checks that follow in this method run on the object that SplitVacation
                // returns.
                vacationRequest = SplitVacation(vacationRequest);
            }
            // Reset to empty lists on every call, since the same DTO passes through here once for
            // each employee.
            vacationRequest.VacationTypeNameList = new List<string>();
            vacationRequest.VacationTypeNameArList = new List<string>();
            // Compares the details of this request with each other, not with stored requests.
            // Those comparisons come later, inside the loop.
            if (vacationRequest.CombinedVacationsRequestDetails.Count() > 1 && HasOverlappingRequests(vacationRequest.CombinedVacationsRequestDetails))
            {
                throw new CustomException(CombinedVacationRequestRes.MsgCantOverlappingVacation + "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + vacationRequest.EmployeeId.ToString() + ")");
            }
            foreach (CombinedVacationsRequestDetailDto vacationReq in vacationRequest.CombinedVacationsRequestDetails)
            {
                if (string.IsNullOrEmpty(vacationReq.FromDateHijri))
                {
                    // Both Hijri dates are set only when FromDateHijri is empty, so a ToDateHijri
                    // that is already present is overwritten in that case.
                    vacationReq.FromDateHijri = DateUtilities.ConvertDateToHijri(vacationReq.FromDate, 0);
                    vacationReq.ToDateHijri = DateUtilities.ConvertDateToHijri(vacationReq.ToDate, 0);
                }
                // الفترة بين تاريخ البداية والطلب يجب أن لا تكون أكبر من الفترة المحددة في الاعداد
                if (vacationReq.VacationRequestId == 0)
                {
                    // The request-date window applies only to new details, those with id 0, and is
                    // skipped when ProvideWorkflowAtAnyTime is set.
                    if (!vacationRequest.ProvideWorkflowAtAnyTime)
                        CheckRequestDateValidationByRequestType(vacationReq);
                }

                CheckMaxDaysPerMonthValidation(vacationRequest, vacationReq);
                CheckCombindVacationDetailsValidation(vacationRequest, vacationReq);

                CheckVacationCollectCode(vacationRequest, vacationReq);

                // العمل بالمسارات
                if (isWfWorkByVacationTracks && vacationRequest.CombinedVacationsRequestDetails.Count > 1)
                {
                    // With several details, each type's track may overwrite TrackCode, so the last
                    // non-zero track wins. For details whose tracks are 5, 0 and 7, TrackCode ends
                    // as 7.
                    int trackCode = _unitOfWork.WfCommenRepo.GetVacationEmployeeTrackCode(vacationRequest.EmployeeId, (int)WfRequestTypeEnum.Vacation, vacationReq.VacationTypeId);
                    if (trackCode != 0)
                    {
                        vacationRequest.TrackCode = trackCode;
                    }
                }

                // Prepared for each detail so that the entity mapped next describes this detail's
                // dates and type.
                PrepareVacationModelForSave(vacationRequest, vacationReq);

                bool configReplacementApprove = configParameter.WFReplacementApprove;
                var vacationEntity = _mapper.Map<VacationRequest>(vacationRequest);

                if (configReplacementApprove)
                {
                    if (vacationRequest.ReplacementEmployeeCode.HasValue)
                    {
                        // Both replacement checks run only when the config switch is on and a
                        // replacement employee is named. They check the replacement's own requests
                        // and vacations.
                        if (_unitOfWork.CombinedVacationRequestRepo.CheckDuplicateReplacementRequest(vacationEntity, vacationReq.VacationRequestId))
                        {
                            throw new CustomException(CombinedVacationRequestRes.ReplacementHaveRequest);
                        }

                        if (_unitOfWork.CombinedVacationRequestRepo.CheckDuplicateReplacementVacation(vacationEntity))
                        {
                            throw new CustomException(CombinedVacationRequestRes.ReplacementHaveVacation);
                        }
                    }
                }

                var vacCollectCode = _unitOfWork.WfCommenRepo.GetVacationCollectCode(vacationReq.VacationTypeId);
                // The first-months calculation runs only when all three hold: the config switch is
                // on, the collect type is annual, and the balance period setting equals 10.
                if (vacCheckCalculationWays && vacCollectCode == (int)VacationCollectType.Anual && VacBalanceCalcPeriod == 10)
                {
                    VacationCalculationWaysforFirstMonthsAfterHiring(vacationRequest, vacCollectCode);
                }
                // The repository is always queried, but an overlap with a stored request blocks
                // only when VacOverlappingVacation is off. An overlapping leave transaction,
                // checked next, always blocks.
                if (_unitOfWork.CombinedVacationRequestRepo.CheckDuplicateVacationRequest(vacationEntity, vacationEntity.VacationRequestId) && !configParameter.VacOverlappingVacation)
                {
                    throw new CustomException(CombinedVacationRequestRes.MsgEmployeeHaveOverlappedRequests + "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + vacationRequest.EmployeeId.ToString() + ")");
                }

                if (_unitOfWork.CombinedVacationRequestRepo.CheckDuplicateLeaveTransaction(vacationEntity))
                {
                    throw new CustomException(CombinedVacationRequestRes.MsgEmployeeHaveOverlappedLeaveTransaction + "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + vacationRequest.EmployeeId.ToString() + ")");
                }
                // Check Add Multy Vacations With Cut Vacation TRUE
                if (vacationRequest.CombinedVacationsRequestDetails != null && vacationRequest.CombinedVacationsRequestDetails.Count > 1 && vacationRequest.ShowVacationTime && CheckDifferentMonth(vacationRequest))
                {
                    // When vacation time is shown, several details must not span different months,
                    // as judged by CheckDifferentMonth.
                    throw new CustomException(CombinedVacationRequestRes.MsgCanNotAddMultyVacationTypeWithDifferentMonths + "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + vacationRequest.EmployeeId.ToString() + ")");
                }
                if (vacationRequest.RequestsFiles != null && vacationRequest.RequestsFiles.Count > 0)
                {
                    // Tags every file with the Vacation request type code. This runs once per
                    // detail and writes the same value each time.
                    vacationRequest.RequestsFiles.ForEach(p => p.RequestTypeCode = (int)WfRequestTypeEnum.Vacation);
                }
            }
        }

        /// <summary>
        /// Compares each pair once (i &lt; j) and returns at the first overlap. For example, ranges
        /// 1–5 and 5–8 overlap because they share day 5. Null or a single detail gives false.
        /// </summary>
        private bool HasOverlappingRequests(List<CombinedVacationsRequestDetailDto> vacationRequests)
        {
            if (vacationRequests == null || vacationRequests.Count <= 1)
            {
                return false;
            }

            for (int i = 0; i < vacationRequests.Count; i++)
            {
                var currentRequest = vacationRequests[i];
                for (int j = i + 1; j < vacationRequests.Count; j++)
                {
                    var compareRequest = vacationRequests[j];
                    bool isOverlap = DatesOverlap(
                        currentRequest.FromDate, currentRequest.ToDate,
                        compareRequest.FromDate, compareRequest.ToDate
                    );
                    if (isOverlap)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private bool DatesOverlap(DateTime firstFrom, DateTime firstTo, DateTime secondFrom, DateTime secondTo)
        {
            // Both ends are inclusive. Ranges 1–3 and 4–6 do not overlap, because 3 >= 4 is false.
            return firstFrom <= secondTo && firstTo >= secondFrom;
        }

        /// <summary>
        /// RequestId is the unit number cast to long. The employee code is the key that
        /// SendEmailAndFirebaseNotif later matches on.
        /// </summary>
        private EmployeeSendEmailModel PrepareSendEmailModel(CombinedVacationRequestDto vacationRequest, List<int> userIdz, List<EmployeeDto> toMailingList)
        {
            return new EmployeeSendEmailModel()
            {
                EmployeeCode = vacationRequest.EmployeeId,
                ToMailingList = toMailingList,
                RequestId = (long)vacationRequest.UnitNumber,
                TrackCode = vacationRequest.TrackCode,
                UserIdz = userIdz,
            };
        }

        /// <summary>
        /// The acting user is ModifiedBy when it is set, otherwise AddBy. For example, an edit by
        /// user 9 of a request added by user 4 uses 9.
        /// </summary>
        private void SendMail(CombinedVacationRequestDto vacationRequest, List<EmployeeDto> lstMailAddresses, EmailTemplateCodes emailTemplateCodes)
        {
            var actionBy = vacationRequest.ModifiedBy.HasValue ? vacationRequest.ModifiedBy.GetValueOrDefault() : vacationRequest.AddBy;
            var sndMailModel = new SendCommonMailDto()
            {
                EmailTemplateDto = GetEmailTemplateForRequest(vacationRequest, emailTemplateCodes, lstMailAddresses, actionBy),
                ActionBy = actionBy,
                lstMailAddresses = lstMailAddresses,
                RequestId = vacationRequest.VacationRequestId.GetValueOrDefault(),
                TrackCode = vacationRequest.TrackCode,
                RequestTypeId = (int)WfRequestTypeEnum.CombinedVacationsRequest
            };

            SendRequestMail(sndMailModel);
        }

        /// <summary>
        /// Loads the employee and the acting user, picks the template by the employee's level, and
        /// renders the body and message with Razor fields that include the signature link. The
        /// message is also stripped of HTML, and the subject may gain one extra employee or
        /// vacation-type value.
        /// </summary>
        private EmailTemplateDto GetEmailTemplateForRequest(CombinedVacationRequestDto vacationRequest, EmailTemplateCodes emailTemplateCodes, List<EmployeeDto> lstMailAddresses, int userCode)
        {
            DAL.Workflow.Models.EmployeeInfo empInfo = _unitOfWork.EmployeeRepo.GetEmployeeInfo(vacationRequest.EmployeeId, ApplicationContext.AppConfiguration.CurrentLanguage, 0);
            var userEntity = _unitOfWork.SecurityUserRepo.GetById(userCode);
            // A user with no employee code is looked up as employee 0.
            var userEmpInfo = _unitOfWork.EmployeeRepo.GetById(userEntity.EmployeeCode.GetValueOrDefault());
            // A null level code becomes 0. Convert.ToByte below throws on values above 255.
            int levelCode = Convert.ToInt32((empInfo.LevelCode ?? 0));
            var emailTemplate = _unitOfWork.WfCommenRepo.GetEmailTemplate((int)emailTemplateCodes, Convert.ToByte(levelCode), null, 0);
            var emailTemplateDto = _mapper.Map<EmailTemplateDto>(emailTemplate);
            var wfReqTypeEntity = _unitOfWork.WfCommenRepo.GetRequestType((int)WfRequestTypeEnum.CombinedVacationsRequest);
            var wfReqTypeDto = _mapper.Map<WfRequestTypeDto>(wfReqTypeEntity);
            var templateFields = GetTemplateFields(GetSignatureLink(wfReqTypeDto, vacationRequest.UnitNumber, 0), vacationRequest, lstMailAddresses, empInfo, userEntity, userEmpInfo);
            emailTemplateDto.Body = ExtentionMethods.RazorParse(emailTemplateDto.Body, templateFields);
            if (!string.IsNullOrEmpty(emailTemplateDto.MessageTemplate))
            {
                emailTemplateDto.MessageTemplate = ExtentionMethods.RazorParse(emailTemplateDto.MessageTemplate, templateFields);
                emailTemplateDto.MessageTemplate = ExtentionMethods.HTMLStripper(emailTemplateDto.MessageTemplate);
            }
            if (emailTemplateDto.SubjectAppendCode.HasValue)
            {
                string subjectAppend = string.Empty;
                // A code that matches no case leaves subjectAppend empty, so the subject only
                // gains a trailing space.
                switch ((SubjectAppendItems)emailTemplateDto.SubjectAppendCode.Value)
                {
                    case SubjectAppendItems.EmpArName:
                        subjectAppend = empInfo.Arabic_Name;
                        break;
                    case SubjectAppendItems.EmpEngName:
                        subjectAppend = empInfo.English_Name;
                        break;
                    case SubjectAppendItems.VacTypeName:
                        subjectAppend = templateFields.VacationTypeNameAr;
                        break;
                    case SubjectAppendItems.VacTypeEngName:
                        subjectAppend = templateFields.VacationTypeName;
                        break;
                }
                emailTemplateDto.Subject = emailTemplateDto.Subject + " " + subjectAppend;
            }
            return emailTemplateDto;
        }

        /// <summary>
        /// Enforces the edit guards, track validity, the required replacement, the
        /// compensation-date rule, fingerprint checks and mission-place checks. On edit, it then
        /// ties new details to the stored request id. It returns true whenever it does not throw,
        /// so callers learn of failures only through exceptions.
        /// </summary>
        public bool CheckValidation(CombinedVacationRequestDto vacationRequest, bool isAdd)
        {
            long vacationRequestId = 0;
            // The edit guards are skipped for new units and for requests displayed from the
            // signature screen. In those cases vacationRequestId stays 0.
            if (vacationRequest.UnitNumber > 0 && !vacationRequest.DisplayFromSig)
            {
                var requestDetail = _unitOfWork.CombinedVacationRequestRepo.GetDetails(vacationRequest.UnitNumber);
                vacationRequestId = requestDetail.VacationRequestId;
                // An existing unit cannot be edited once any signature is approved or refused,
                // when MainType is not 0, or when the editor is not the user who added it.
                if (requestDetail.VacationRequestSignatures.Any(s => s.Approved == (byte)RequestStatusEnum.Approved || s.Approved == (byte)RequestStatusEnum.Refused) || requestDetail.MainType != 0
                    || requestDetail.AddBy != vacationRequest.ModifiedBy)
                {
                    throw new CustomException(Models.Workflow.Resource.WorkflowCommonRes.MsgCantEditRequestHaveAction);
                }
            }

            // From SaveVacationRequest the track code is 0 at this point, so this check applies
            // only to callers that pass a track code.
            if (vacationRequest.TrackCode != 0 && !_unitOfWork.WfCommenRepo.CheckIsValidTrack(vacationRequest.EmployeeId, (int)WfRequestTypeEnum.Vacation, vacationRequest.TrackCode))
            {
                throw new CustomException(Models.Workflow.Resource.WorkflowCommonRes.MsgTrackNotValidWithRequestType);
            }
            // Uses the unit-level VacationTypeId, not the types of the individual details.
            if (_unitOfWork.VacationTypeRepo.GetReplacementEmployeeRequired(vacationRequest.VacationTypeId) && !vacationRequest.ReplacementEmployeeCode.HasValue)
            {
                throw new CustomException(CombinedVacationRequestRes.ReplacementEmployeeRequired);
            }
            // Cannot add more than on multy vacation type when one of them has comp date
            if (Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.VacCompensationDateRequired))) && !vacationRequest.ShowVacationTime && vacationRequest.CombinedVacationsRequestDetails.Count > 1
                    && _unitOfWork.VacationTypeRepo.CheckAnyVacationTypeIsFourth(vacationRequest.CombinedVacationsRequestDetails.Select(p => p.VacationTypeId).ToList()))
            {
                // Raised when the compensation-date config is on, vacation time is not shown,
                // there is more than one detail, and CheckAnyVacationTypeIsFourth is true for the
                // detail types.
                throw new CustomException(CombinedVacationRequestRes.MsgCantAddMoreThanOneVacationhaveCompensationDate);
            }


            foreach (CombinedVacationsRequestDetailDto vacationReq in vacationRequest.CombinedVacationsRequestDetails)
            {
                var vacationType = _unitOfWork.VacationTypeRepo.GetById(vacationReq.VacationTypeId);

                // فحص البصمة
                if (vacationType.CantAddRequestForEmpHaveFingerPrint)
                {
                    // Read again for each detail whose type needs the fingerprint check.
                    int startPeriodTransaction = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFStartPeriodTransaction)));
                    DateTime dayDate = vacationReq.FromDate;
                    // Every day from FromDate to ToDate, both included, is checked. Any day with a
                    // punch time, in or out, blocks the request.
                    while (dayDate <= vacationReq.ToDate)
                    { 
                        // One repository call per day. A range from the 1st to the 3rd makes three
                        // calls and stops at the first day that has a time.
                        _unitOfWork.EmployeeRepo.GetEmployeeWorkMinutes(vacationRequest.EmployeeId, dayDate, startPeriodTransaction, 
                            out string fromTime, out string toTime);
                        if (!string.IsNullOrEmpty(fromTime) || !string.IsNullOrEmpty(toTime))
                        {
                            throw new CustomException(PermissionRequestRes.CantAddRequestForEmpNotHaveFingerPrint);
                        }
                        dayDate = dayDate.AddDays(1);
                    }
                }

                // A mission place code that is null or 0 counts as missing.
                if (vacationType.IsMissionPlace && (!vacationReq.MissionPlaceCode.HasValue || vacationReq.MissionPlaceCode == 0))
                {
                    throw new CustomException(CombinedVacationRequestRes.MsgMissionPlaceRequiredWithVacationTypeMission);
                }
                // With vacation time shown, every detail needs a MissionPlaceCodeStr, whatever its
                // vacation type.
                if (vacationRequest.ShowVacationTime && string.IsNullOrEmpty(vacationReq.MissionPlaceCodeStr))
                {
                    throw new CustomException(CombinedVacationRequestRes.MsgMissionPlaceRequiredWithVacationTime);
                }
            }

            // Edit
            if (!isAdd && vacationRequest.CombinedVacationsRequestDetails.Count == 1 && vacationRequest.CombinedVacationsRequestDetails[0].VacationRequestId == 0)
            {
                //في حال تعديل طلب به تفاصيل نوع إجازة واحد
                //  وتفصيل الطلب واحد وكان طلب إجازة واحدة (وليس تعديل لتفصيل طلب)طلب إجازة جديد تمت اضافته لتفاصيل الطلب القديم
                vacationRequest.CombinedVacationsRequestDetails.ForEach(x => { x.VacationRequestId = vacationRequestId; });
            }
            else if (!isAdd && vacationRequest.CombinedVacationsRequestDetails.Count > 1)
            {
                //في حال طلبات متعددة
                //وكان جميع التفاصيل جديدة فأنه سيتم تحديد اول طلب كطلب قديم لكي لا يتم حذفه
                bool detailHasPrevVac = vacationRequest.CombinedVacationsRequestDetails.Any(x => x.VacationRequestId != 0);
                // When the edit guards were skipped, vacationRequestId is 0, so this assignment
                // leaves the first detail's id at 0.
                if (!detailHasPrevVac)
                {
                    vacationRequest.CombinedVacationsRequestDetails[0].VacationRequestId = vacationRequestId;
                }
            }

            // Always true when reached.
            return true;
        }

        /// <summary>
        /// Collects the ids of details already stored, for example [41, 42] from details with ids
        /// 0, 41 and 42, and passes them with the unit number to the repository delete. It then
        /// commits at once and returns that commit's audit rows. When every detail is new, nothing
        /// is deleted and an empty list is returned.
        /// </summary>
        public List<Logging.AuditDataModel> DeleteVacationNotFound(CombinedVacationRequestDto model)
        {
            List<long> lstRequestId = model.CombinedVacationsRequestDetails.Where(x => x.VacationRequestId != 0).Select(s => s.VacationRequestId).ToList();
            if (lstRequestId.Count > 0)
            {
                _unitOfWork.CombinedVacationRequestRepo.DeleteVacationNotFound(lstRequestId, model.UnitNumber);
                return _unitOfWork.CommitTransaction();
            }
            return new List<Logging.AuditDataModel>();
        }
    }
}
