/*
 * Works out and records the final signature on overtime requests. It lists a user's signatures,
 * loads one with its figures worked out again, prepares the form for a new one, recalculates many
 * employees at once, and saves a signature with its checks and notifications. Minutes come from
 * the employee's attendance, shift details, an optional vacation or permission the request depends
 * on, and a morning/evening split for type 11. Once any signature on the request is done, its
 * stored minutes are used instead. Saving runs validation, fills in values, updates the request
 * and writes the signature, then commits once through the shared unit of work before sending mail
 * and Firebase notifications.
 */
#region Using

using AutoMapper;
using DAL.Workflow;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Models;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AdministrativeRequests.Resource;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.Resource;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BLL.Workflow.Helper;
using Newtonsoft.Json;
using DALTATO.Exceptions;
using DALTATO.ExtensionMethods.Paging;
using WorkFlow.Enums;
using DALTATO.Firebase;
using DALTATO.Dapper;
using Models.Workflow.BasicData;

#endregion

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    /// <summary>
    /// Final-signature service for overtime requests, built on the overtime request service. It
    /// gives the base constructor the same unit of work and mapper it keeps for itself.
    /// </summary>
    public class OverTimeRequestFinalSignaturesAppService : OverTimeRequestAppService, IOverTimeRequestFinalSignaturesAppService
    {
        /// <summary>
        /// Holds the same IMapper instance that was passed to the base constructor.
        /// </summary>
        private readonly IMapper _mapper;
        /// <summary>
        /// Holds the same IUnitOfWork that was passed to the base constructor. Every repository
        /// call here goes through it, and the one Commit is in SaveOverTimeFinalSignature.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public OverTimeRequestFinalSignaturesAppService(IUnitOfWork unitOfWork, IMapper mapper) :
            base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        /// Returns one page of the current user's final signatures, newest signature id first. Each
        /// signature is flattened with fields from its request: names and status text in Arabic or
        /// English by the current language, Closed as false when null, and OvertimeEffectCode as 0
        /// when null. A page with no rows is not returned empty; it throws NotExistException.
        /// </summary>
        public PagingResult<OverTimeRequestFinalSignatureGridDto> GetOverTimeRequestFinalSignaturesByUser(RequestSearchDto searchDto)
        {
            var dataModel = _mapper.Map<RequestSearchModel>(searchDto);
            // The sort is set here on the signature id, descending, before the repository query
            // runs.
            dataModel.SetSortByCustomColumn("OverTimeRequestFinalSignatureId", SortDirection.Descending);

            var result =
                _unitOfWork.OverTimeRequestFinalSignatureRepo.GetOverTimeRequestFinalSignaturesByUser(dataModel)
                .Select(p => new OverTimeRequestFinalSignatureGridDto
                {
                    OverTimeRequestId = p.OverTimeRequestCodeNavigation.OverTimeRequestId,
                    OverTimeRequestFinalSignatureId = p.OverTimeRequestFinalSignatureId,
                    Approved = p.Approved,
                    EmployeeId = p.OverTimeRequestCodeNavigation.EmployeeId,
                    EmployeeCode = p.OverTimeRequestCodeNavigation.EmployeeId,
                    FinalApproval = p.OverTimeRequestCodeNavigation.FinalApproval,
                    EmployeeName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ? p.OverTimeRequestCodeNavigation.EmployeeCodeNavigation.ArabicName : p.OverTimeRequestCodeNavigation.EmployeeCodeNavigation.Name,
                    RecordAddDate = p.OverTimeRequestCodeNavigation.RecordAddDate,
                    DepartmentApprovalName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ? p.OverTimeRequestCodeNavigation.WfRequestStatus.RequestStatusName : p.OverTimeRequestCodeNavigation.WfRequestStatus.RequestStatusNameEn,
                    SignatureComment = p.SignatureComment,
                    DepartmentApproval = p.OverTimeRequestCodeNavigation.DepartmentApproval,
                    Closed = p.OverTimeRequestCodeNavigation.Closed == null ? false : p.OverTimeRequestCodeNavigation.Closed.Value,
                    MainType = p.OverTimeRequestCodeNavigation.MainType,
                    ActualMinutes = p.ActualMinutes,
                    ActualMinutesEvening = p.ActualMinutesEvening,
                    ActualMinutesMorning = p.ActualMinutesMorning,
                    RequestDate = p.OverTimeRequestCodeNavigation.RequestDate,
                    RequestDateTo = p.OverTimeRequestCodeNavigation.RequestDateTo,
                    OvertimeEffectCode = p.OverTimeRequestCodeNavigation.OvertimeEffectCode.GetValueOrDefault(),
                    CostCenter = p.OverTimeRequestCodeNavigation.CostCenter,
                    StepNumber = p.StepNumber,
                    RequestReason = p.OverTimeRequestCodeNavigation.RequestReason
                })
                .ToPagingResult(searchDto.PagingRequest);

            // An empty result is an error for callers. They get NotExistException, not an empty
            // page.
            if (result.Count <= 0)
                throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);

            return result;

        }

        /// <summary>
        /// Loads one final signature and maps it to a DTO. It throws NotExistException when the
        /// repository returns null. validateSaveSignature relies on this to reject unknown
        /// signature ids before it checks turn and user.
        /// </summary>
        public OverTimeRequestFinalSignatureDto GetFinalSignatureById(long overTimeRequestFinalSignatureCode)
        {
            var result = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetFinalSignatureById(overTimeRequestFinalSignatureCode);
            if (result == null)
                throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);

            return _mapper.Map<OverTimeRequestFinalSignatureDto>(result);
        }

        /// <summary>
        /// Returns every final signature on request id for display. Each signature gets a "user
        /// name - person name" label and a user image.
        /// </summary>
        public async Task<List<OverTimeRequestFinalSignatureDto>> GetOverTimeRequestsFinalSignatures(long id)
        {
            var result = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetOverTimeRequestsFinalSignatures(id);

            // The WFWorkedAzure parameter decides where user images come from. When true, they are
            // fetched asynchronously from Azure; when false, the local lookup is used.
            bool isAzureWorked = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFWorkedAzure)));

            // Reads the DisplayUserName flag of the overtime request type through Dapper on the
            // branch connection. The only value put into the SQL is the integer of
            // RequestTypeEnum.OverTimeRequest. FirstOrDefault yields 0 when no row comes back,
            // which picks the employee record's name.
            var displayUserName = DapperDataLayer.Query<byte>(ApplicationContext.ConnectionManager.BranchConnectionString, string.Format("SELECT DisplayUserName  FROM WF_RequestType WHERE RequestTypeId={0}", (int)RequestTypeEnum.OverTimeRequest), null).FirstOrDefault();
            var resultDto = _mapper.Map<List<OverTimeRequestFinalSignatureDto>>(result);

            await resultDto.ForEachAsync(async x =>
             {
                 // With displayUserName 0, the name comes from the linked employee record; with
                 // any other value, it comes from the user record itself. Arabic or English is
                 // chosen by the current language. The user name and the name are joined with " -
                 // ".
                 x.UserName = x.UserCodeNavigation.UserName + " - " + (ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ?
                     (displayUserName == 0 ? x.UserCodeNavigation.EmployeeCodeNavigation.Arabic_Name : x.UserCodeNavigation.Arabic_Name) : (displayUserName == 0 ? x.UserCodeNavigation.EmployeeCodeNavigation.Name : x.UserCodeNavigation.Name));

                 // The image is looked up by employee code for each signature. This is one lookup
                 // per row, awaited when Azure is used.
                 x.UserCodeNavigation.UserImage = isAzureWorked ? await GetImagesUserAzure(x.UserCodeNavigation.EmployeeCode.ToString()) : GetImagesUserNotAzure(x.UserCodeNavigation.EmployeeCode.ToString());
             });


            if (result == null)
                throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);

            return resultDto;
        }

        /// <summary>
        /// Builds the detail view of an existing final signature. It loads the signature, the
        /// request details, the overtime type name and the depend-on name, then works out the
        /// attendance, shift and depend-on figures again. The actual minutes shown come from a
        /// completed signature when there is one; otherwise they are the lower of the attendance
        /// and requested figures. Unlike PrepareOverTimeFinal, it does not apply the
        /// attendance-only parameter or the pre-shift window.
        /// </summary>
        public OverTimeFinalSigDetailsDto GetFinalSigWithDetails(long finalSigId)
        {
            var overTimeFinal = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetFinalSignatureById(finalSigId);
            long requestId = overTimeFinal.OverTimeRequestId;

            var overTimeDto = _mapper.Map<OverTimeRequestDto>(_unitOfWork.OverTimeRequestRepo.GetDetails(requestId));

            var fillOverTime = new OverTimeFinalSigDetailsDto
            {
                OverTimeRequest = overTimeDto,
                OvertimeTypeName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ?
                      _unitOfWork.OverTimeTypeRepo.GetById(overTimeDto.OvertimeTypeCode.GetValueOrDefault()).Arabic_Name : _unitOfWork.OverTimeTypeRepo.GetById(overTimeDto.OvertimeTypeCode.GetValueOrDefault()).Name,

                OverTimeDependOnName = GetOvertimeDependOnType(overTimeDto.DependOn)
            };


            // WFStartPeriodTransaction is stored as an object and turned into an int for the
            // attendance query. A value that is not numeric makes Convert.ToInt32 throw.
            object startPeriodTransaction = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFStartPeriodTransaction));
            double overMinutesAttandanceEvenning = 0, overMinutesAttandanceMorning = 0, overMinutesEvenning = 0, overMinutesMorning = 0;
            var results = _unitOfWork.EmployeeRepo.GetEmployeeOverTimeMinutes(overTimeDto.EmployeeId, overTimeDto.RequestDate, Convert.ToInt32(startPeriodTransaction));
            string overTimeTo = results.overTimeTo;
            string overTimeFrom = results.overTimeFrom;
            var shiftCode = results.ShiftCode;
            double overMinutes = results.overMinutes;
            // The morning/evening split runs here, while overTimeFrom still holds the raw
            // attendance start. It is replaced by the shift end two steps later.
            if (overTimeDto.OvertimeTypeCode == 11)
                CalcOverTimeMorningAndEvening(overTimeDto, ref overMinutesAttandanceEvenning, ref overMinutesAttandanceMorning, out overMinutesEvenning, out overMinutesMorning, overTimeTo, overTimeFrom);


            // Shift name and times are left empty when the shift code is not positive, or when the
            // shift type gives no times.
            GetShiftDetails(shiftCode, out string ShiftName, out string shiftFromTime, out string shiftToTime, results);

            // From here on, the attendance window shown starts at the shift end and not at the raw
            // attendance start. For example, a shift ending at 16:00 makes OverTimeFromAttandance
            // "16:00", in whatever string form the shift record holds.
            overTimeFrom = shiftToTime;
            fillOverTime.ShiftName = ShiftName;
            fillOverTime.ShiftFromTime = shiftFromTime;
            fillOverTime.ShiftToTime = shiftToTime;
            fillOverTime.OverTimeFromAttandance = overTimeFrom;
            fillOverTime.OverTimeToAttandance = overTimeTo;
            fillOverTime.OverMinutesEvening = overMinutesEvenning;
            fillOverTime.OverMinutesMorning = overMinutesMorning;
            fillOverTime.AttandanceOverMinutesEvening = overMinutesAttandanceEvenning;
            fillOverTime.AttandanceOverMinutesMorning = overMinutesAttandanceMorning;
            string msgOverTimeDependOn = null; string dependOnTimeFrom = string.Empty; string dependOnTimeTo = string.Empty;


            // Only a nonzero DependOn can replace the window and minutes with vacation or
            // permission times. It gets the shift end so that a permission can be cut at it.
            if (overTimeDto.DependOn != 0)
            {
                CheckOverTimeDependOn(overTimeDto, ref overTimeTo, ref overTimeFrom, ref overMinutes, ref msgOverTimeDependOn, ref dependOnTimeFrom, ref dependOnTimeTo, shiftToTime);
            }

            fillOverTime.OverMinutes = overMinutes;
            fillOverTime.MsgOverTimeDependOn = msgOverTimeDependOn;
            fillOverTime.DependOnTimeFrom = dependOnTimeFrom;
            fillOverTime.DependOnTimeTo = dependOnTimeTo;


            // The lower of the attendance and requested figures is kept. For example, attendance
            // evening 90 and requested evening 120 give 90. The same rule applies to the morning
            // on the next line.
            double? actualMinutesEvening = overMinutesAttandanceEvenning < overMinutesEvenning ? overMinutesAttandanceEvenning : overMinutesEvenning;
            double? actualMinutesMorning = overMinutesAttandanceMorning < overMinutesMorning ? overMinutesAttandanceMorning : overMinutesMorning;
            double? actualMinutes;
            // Once any signature on the request is done, the figures stored on the completed
            // signature are shown instead of the recalculated ones.
            if (_unitOfWork.OverTimeRequestFinalSignatureRepo.CheckHaveAnySignatureDone(requestId))
            {
                var signature = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetFinalSignatureById(_unitOfWork.OverTimeRequestFinalSignatureRepo.GetSignatureCodeDone(requestId));
                actualMinutes = signature.ActualMinutes;
                actualMinutesEvening = signature.ActualMinutesEvening;
                actualMinutesMorning = signature.ActualMinutesMorning;
            }
            else
                actualMinutes = overMinutes < overTimeDto.MinutesCount ? overMinutes : overTimeDto.MinutesCount;

            // The signature returned here carries only ids and minutes; the other fields keep
            // their defaults.
            fillOverTime.OverTimeRequestFinalSignature = new OverTimeRequestFinalSignatureDto
            {
                OverTimeRequestFinalSignatureId = finalSigId,
                OverTimeRequestId = requestId,
                ActualMinutes = actualMinutes,
                ActualMinutesMorning = actualMinutesMorning,
                ActualMinutesEvening = actualMinutesEvening

            };
            return fillOverTime;
        }

        /// <summary>
        /// Splits overtime into morning and evening minutes twice: first from the request's
        /// TimeFrom/TimeTo into the out values, then from the attendance strings into the ref
        /// values. Each side takes the repository split, then adjusts the morning part. A next-day
        /// request flagged full-morning adds the span from the Morning_Cost start to the end time.
        /// A range flagged full-evening by both checks sets morning to the whole Morning_Cost span.
        /// The ref attendance values stay as passed in when either attendance string is empty, so
        /// callers start them at 0.
        /// </summary>
        private void CalcOverTimeMorningAndEvening(OverTimeRequestDto overTimeRequest, ref double attendanceOverMinutesEvening, ref double attendanceOverMinutesMorning, out double overMinutesEvening, out double overMinutesMorning, string overTimeTo, string overTimeFrom)
        {
            // GetTimeMorning returns the morning part and gives the evening part through
            // requestEveningTime. The two minute counts below come from these.
            var requestMorningTime = _unitOfWork.OverTimeTypeRepo.GetTimeMorning(overTimeRequest.TimeFrom, overTimeRequest.TimeTo, out TimeSpan? requestEveningTime);
            var isFullMorning = _unitOfWork.OverTimeTypeRepo.CheckFromAndToTimeMorning(overTimeRequest.TimeFrom, overTimeRequest.TimeTo);
            bool isFullEvening = _unitOfWork.OverTimeTypeRepo.CheckFromAndToTimeEvening(overTimeRequest.TimeFrom, overTimeRequest.TimeTo, out bool isFullEveningOut);
            // The Morning_Cost overtime type supplies the FromTime/ToTime bounds used in both
            // adjustments below.
            var morning = _unitOfWork.OverTimeTypeRepo.GetById((int)OvertimeTypeEnum.Morning_Cost);

            if (overTimeRequest.IsNextDay && isFullMorning)
            {

                // For example, with a morning start of 06:00 and a request ending at 08:00 the
                // next day, 2 hours are added to the morning part.
                var minuteshourMorning = (overTimeRequest.TimeTo - morning.FromTime);
                requestMorningTime = requestMorningTime + minuteshourMorning;
            }

            else if (isFullEveningOut && isFullEvening)
            {
                // The morning part is replaced here, not added to: it becomes the whole span
                // between the Morning_Cost start and end.
                var minuteshourMorning = (morning.ToTime - morning.FromTime);
                requestMorningTime = minuteshourMorning;
            }


            // A null part counts as 0. Math.Round rounds halves to even, so 90.5 becomes 90 and
            // 91.5 becomes 92.
            overMinutesEvening = requestEveningTime == null ? 0 : Math.Round(requestEveningTime.Value.TotalMinutes);
            overMinutesMorning = requestMorningTime == null ? 0 : Math.Round(requestMorningTime.Value.TotalMinutes);

            // Attendance figures are computed only when both attendance times are present;
            // otherwise the callers' zeros are kept.
            if (!string.IsNullOrEmpty(overTimeFrom) && !string.IsNullOrEmpty(overTimeTo))
            {
                // TimeSpan.Parse accepts "HH:mm" or "HH:mm:ss" and throws FormatException on
                // anything it cannot read.
                var attendanceMorningTime = _unitOfWork.OverTimeTypeRepo.GetTimeMorning(TimeSpan.Parse(overTimeFrom), TimeSpan.Parse(overTimeTo), out TimeSpan? attendanceEveningTime);
                var isAttendanceFullMorning = _unitOfWork.OverTimeTypeRepo.CheckFromAndToTimeMorning(TimeSpan.Parse(overTimeFrom), TimeSpan.Parse(overTimeTo));
                bool isAttendanceFullEvening = _unitOfWork.OverTimeTypeRepo.CheckFromAndToTimeEvening(TimeSpan.Parse(overTimeFrom), TimeSpan.Parse(overTimeTo), out bool isAttendanceFullEveningOut);
                if (overTimeRequest.IsNextDay && isAttendanceFullMorning)
                {

                    var minuteshourMorning = (TimeSpan.Parse(overTimeTo) - morning.FromTime);
                    attendanceMorningTime = attendanceMorningTime + minuteshourMorning;
                }
                else if (isAttendanceFullEveningOut && isAttendanceFullEvening)
                {
                    var minuteshourMorning = (morning.ToTime - morning.FromTime);
                    attendanceMorningTime = minuteshourMorning;
                }

                // A null attendance part becomes 0 minutes through GetValueOrDefault.
                attendanceOverMinutesEvening = Math.Round(attendanceEveningTime.GetValueOrDefault().TotalMinutes);
                attendanceOverMinutesMorning = Math.Round(attendanceMorningTime.GetValueOrDefault().TotalMinutes);
            }
        }

        /// <summary>
        /// Replaces the overtime window and minutes with the request's vacation or permission,
        /// through the ref parameters. If there is no matching vacation, or no permission id, only
        /// the message is set and the window is left unchanged. Any other DependOn value changes
        /// nothing.
        /// </summary>
        private void CheckOverTimeDependOn(OverTimeRequestDto overTimeRequest, ref string overTimeTo, ref string overTimeFrom,
            ref double overMinutes, ref string msgOverTimeDependOn, ref string dependOnTimeFrom, ref string dependOnTimeTo, string shiftToTimeStr)
        {
            if (overTimeRequest.DependOn == (byte)OverTimeRequesDependOnEnum.Vacation)
            {
                // The vacation is looked up over the request's date range; a null RequestDateTo is
                // passed as DateTime.MinValue.
                var vacation = _unitOfWork.CombinedVacationRequestRepo.CheckIfEmpHaveVacationByTime(overTimeRequest.EmployeeId, overTimeRequest.RequestDate, overTimeRequest.RequestDateTo.GetValueOrDefault());
                if (vacation == null)
                {
                    msgOverTimeDependOn = OverTimeRequestRes.MsgEmpDontHaveVacationByTime;
                }
                else
                {
                    overTimeFrom = vacation.TimeFrom.ToString();
                    overTimeTo = vacation.TimeTo.ToString();
                    // Null vacation times count as zero. For example, 08:00 to 12:00 gives 720 -
                    // 480 = 240 minutes.
                    overMinutes = vacation.TimeTo.GetValueOrDefault().TotalMinutes - vacation.TimeFrom.GetValueOrDefault().TotalMinutes;
                }
            }

            else if (overTimeRequest.DependOn == (byte)OverTimeRequesDependOnEnum.Permission)
            {

                if (overTimeRequest.PermissionRequestId == null)
                {
                    msgOverTimeDependOn = OverTimeRequestRes.MsgEmpDontHavePermissionsRequest;
                }
                else
                {
                    // The permission's own times are always returned as the depend-on range, even
                    // when no overtime is counted from it.
                    var permistion = _unitOfWork.PermissionRequestRepo.GetById(overTimeRequest.PermissionRequestId.GetValueOrDefault());

                    dependOnTimeFrom = permistion.TimeFrom.ToString();
                    dependOnTimeTo = permistion.TimeTo.ToString();
                    // The window and minutes are cleared first, so a permission that matches
                    // neither case below gives an empty window and 0 minutes.
                    overTimeFrom = string.Empty;
                    overTimeTo = string.Empty;
                    overMinutes = 0;

                    TimeSpan shiftToTime = new TimeSpan();
                    // The shift end must parse and lie strictly inside the permission. In that
                    // case only the part after the shift counts. For example, shift end 16:00 and
                    // permission 15:00 to 18:00 give 16:00:00 to 18:00:00, which is 120 minutes.
                    if (!string.IsNullOrEmpty(shiftToTimeStr) && TimeSpan.TryParse(shiftToTimeStr, out shiftToTime) && shiftToTime > permistion.TimeFrom && shiftToTime < permistion.TimeTo)
                    {
                        overTimeFrom = shiftToTime.ToString();
                        overTimeTo = permistion.TimeTo.ToString();
                        overMinutes = permistion.TimeTo.TotalMinutes - shiftToTime.TotalMinutes;
                    }
                    else if (permistion.TimeFrom >= shiftToTime)
                    {
                        overTimeFrom = permistion.TimeFrom.ToString();
                        overTimeTo = permistion.TimeTo.ToString();
                        overMinutes = permistion.TimeTo.TotalMinutes - permistion.TimeFrom.TotalMinutes;
                    }

                }
            }
        }

        /// <summary>
        /// Returns the shift's display name and start and end times, all as strings, or empty
        /// strings when ShiftCode is not positive. Shift time type 1 takes fixed times from the
        /// shift record. Type 2 starts at the clock-in and adds WorkingHours. Any other type, or
        /// type 2 with no clock-in, leaves both times empty.
        /// </summary>
        private void GetShiftDetails(int ShiftCode, out string ShiftName, out string shiftFromTime, out string shiftToTime, DAL.Workflow.Models.EmployeeOverTimeAttandace employeeOverTime)
        {
            ShiftName = string.Empty; shiftFromTime = string.Empty; shiftToTime = string.Empty;

            if (ShiftCode > 0)
            {
                var shiftsType = _unitOfWork.WfCommenRepo.GetShiftsType(ShiftCode);
                ShiftName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ? shiftsType.Arabic_Name : shiftsType.Name;
                if (shiftsType.ShiftTimeTypeCode == 1)
                {
                    shiftFromTime = shiftsType.ShiftTimeFrom;
                    shiftToTime = shiftsType.ShiftTimeTo;
                }
                else if ((shiftsType.ShiftTimeTypeCode == 2) && !string.IsNullOrEmpty(employeeOverTime.AcTimeIn))
                {
                    // For example, clock-in "07:30" with WorkingHours 8.5 gives 510 minutes and an
                    // end of "16:00:00". The minutes are truncated by the int cast, so 8.33 hours
                    // become 499 minutes. A null WorkingHours makes the end equal the clock-in.
                    shiftFromTime = employeeOverTime.AcTimeIn;
                    var time = employeeOverTime.AcTimeIn.Split(':');
                    var timeSpn = new TimeSpan(Convert.ToInt32(time[0]), Convert.ToInt32(time[1]), 0);
                    shiftToTime = timeSpn.Add(new TimeSpan(0, (int)(shiftsType.WorkingHours.GetValueOrDefault() * 60), 0)).ToString();
                }
            }

        }

        /// <summary>
        /// Finds the localized name for a depend-on code in the overtime depend-on lookup list.
        /// </summary>
        public string GetOvertimeDependOnType(int lookupCode)
        {
            return LookupResources.GetOvertimeDependOnType().Where(p => p.LookupCode == lookupCode).FirstOrDefault().LookupName;
        }

        /// <summary>
        /// Saves a final signature and returns the user code from the repository. A positive value
        /// marks the next signer and makes the notification status UnderProcedure. The steps run in
        /// a set order: validation, filling the DTO for index saves, updating the request, writing
        /// the signature, one Commit, then notifications. All writes before the Commit share one
        /// unit of work, so a validation exception leaves nothing stored.
        /// </summary>
        public int SaveOverTimeFinalSignature(OverTimeRequestFinalSignatureDto dto)
        {
            validateSaveSignature(dto);
            SetPropAndValidateWhenSaveFromIndex(dto);

            // SignatureTime is the 24-hour time of SignatureDate. A null date becomes
            // DateTime.MinValue, which gives "00:00:00".
            dto.SignatureTime = dto.SignatureDate.GetValueOrDefault().ToString("HH:mm:ss");
            dto.SignatureDateHijri = DateUtilities.ConvertDateToHijri(dto.SignatureDate.GetValueOrDefault(), 0);
            // Turn 1 is the value validateSaveSignature rejects as an action already taken, so a
            // saved signature cannot be signed again.
            dto.Turn = 1;
            // The request is updated before the signature is mapped, so both changes go out in the
            // same Commit.
            UpdateRequestCostCenterBeforSaveSignature(dto);
            var dataModel = _mapper.Map<OverTimeRequestFinalSignature>(dto);
            long signatureCode;
            var userCode = _unitOfWork.OverTimeRequestFinalSignatureRepo.SaveOverTimeFinalSignatures(dataModel, out signatureCode);
            _unitOfWork.Commit();
            // Notifications are sent only after the Commit. The request is loaded again at this
            // point, and SendMail and SendFirebaseNotification branch on its FinalApproval.
            if (SendMailData.IsSendMail)
            {
                var overTimeRequest = _unitOfWork.OverTimeRequestRepo.GetById(dto.OverTimeRequestId);
                var requestDto = _mapper.Map<OverTimeRequestDto>(overTimeRequest);
                var usersNotifAfterTrack = SendMail(dto, userCode, requestDto);
                var stepNumber = 0;
                // The step number is looked up only for a positive signature code; otherwise 0 is
                // sent.
                if (signatureCode > 0)
                {
                    stepNumber = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetSignatureStepNumber(signatureCode);
                }

                FirebaseNotificationCommenDto firebaseNotificationCommen = new FirebaseNotificationCommenDto
                {
                    RequestType = (int)RequestTypeEnum.OverTimeRequest,
                    NextUserId = userCode,
                    AddBy = overTimeRequest.RecordAddBy,
                    EmployeeCode = overTimeRequest.EmployeeId,
                    RequestDate = overTimeRequest.RequestDate,
                    CurrentUserCode = dto.UserId,
                    UsersNotifAfterTrack = usersNotifAfterTrack,
                    NotificationTemplateCode = GetNotificationTemplateForRequest(dto.Approved),
                    FirebaseRequestDataDto = new FirebaseRequestDataDto
                    {
                        RequestId = dto.OverTimeRequestId,
                        SignatureId = signatureCode,
                        StepNumber = stepNumber,
                        RequestStatus = userCode > 0 ? (byte)RequestStatusEnum.UnderProcedure : dto.Approved,
                        RequestType = (int)RequestTypeEnum.OverTimeRequest
                    }
                };
                SendFirebaseNotification(requestDto, firebaseNotificationCommen);
            }

            return userCode;

        }

        /// <summary>
        /// Updates the request before the signature is saved. Cost center and effect code are
        /// always carried over. When WFOvertimeFinalFromTimeAttandanceOnly is on, the attendance
        /// window on the signature also replaces the request's times, type, minutes, hours and
        /// cost. The request is written when that parameter is on, or when the cost center or the
        /// effect code differs from the stored request.
        /// </summary>
        private void UpdateRequestCostCenterBeforSaveSignature(OverTimeRequestFinalSignatureDto dto)
        {
            var overtimeRequestDto = new OverTimeRequestDto();
            overtimeRequestDto.OverTimeRequestId = dto.OverTimeRequestId;
            overtimeRequestDto.CostCenter = dto.CostCenter;
            overtimeRequestDto.OvertimeEffectCode = dto.OvertimeEffectCode;

            var updateRequestFromFinal = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFOvertimeFinalFromTimeAttandanceOnly)));
            var request = _unitOfWork.OverTimeRequestRepo.GetById(dto.OverTimeRequestId);

            if (updateRequestFromFinal)
            {
                // OverTimeFromAttandance and OverTimeToAttandance must be non-null and hold at
                // least "hours:minutes". Any seconds are dropped.
                var overTimeFrom = dto.OverTimeFromAttandance.Split(':');
                overtimeRequestDto.TimeFrom = new TimeSpan(Convert.ToInt32(overTimeFrom[0]), Convert.ToInt32(overTimeFrom[1]), 0);


                var overTimeTo = dto.OverTimeToAttandance.Split(':');
                overtimeRequestDto.TimeTo = new TimeSpan(Convert.ToInt32(overTimeTo[0]), Convert.ToInt32(overTimeTo[1]), 0);

                overtimeRequestDto.OvertimeTypeCode = dto.OvertimeTypeCode;
                overtimeRequestDto.UpdatedFromFinal = true;

                // For example, 16:00 to 19:30 gives 1170 - 960 = 210 minutes.
                overtimeRequestDto.MinutesCount = Math.Round(overtimeRequestDto.TimeTo.TotalMinutes) - Math.Round(overtimeRequestDto.TimeFrom.TotalMinutes);

               // The type's Factor applies, but for the WorkerDays effect a positive BalanceFactor
               // replaces it.
               var overtimeFactor= _unitOfWork.OverTimeTypeRepo.GetById(dto.OvertimeTypeCode);
                var factor = overtimeFactor.Factor;

                if (overtimeRequestDto.OvertimeEffectCode == (byte)OverTimeRequestEffectEnum.WorkerDays && overtimeFactor.BalanceFactor != null && overtimeFactor.BalanceFactor > 0)
                    factor = overtimeFactor.BalanceFactor.GetValueOrDefault();

                overtimeRequestDto.MinutesCountAfterFactor = overtimeRequestDto.MinutesCount * factor;
                // Hours are rounded half to even, so 210 minutes (3.5 hours) become 4, and 150
                // minutes (2.5 hours) become 2. The hours after factor are these rounded hours
                // times the factor.
                overtimeRequestDto.HoursCount = Math.Round(overtimeRequestDto.MinutesCount / 60);
                overtimeRequestDto.HoursCountAfterFactor = overtimeRequestDto.HoursCount * factor;


                var salaries = _unitOfWork.EmployeeRepo.GetEmployeeSalaryDetails(request.EmployeeId, ApplicationContext.AppConfiguration.CurrentLanguage);
                // Only the basic salary band is used; when the employee has none, the amount
                // counts as 0 and so does the cost.
                var salaryBase = salaries.Where(p => p.BandCode == (byte)HRDisclosureCode.BasicSalary).Select(p => p.Amount).FirstOrDefault();

                var daysNumberMonth =
                    Convert.ToInt32(
                        _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFMonthelyWorkingDays)));

                var hoursNumberDay =
                    Convert.ToInt32(
                        _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFDailyWorkingHours)));

                // Hourly rate is the basic salary over the monthly working days over the daily
                // working hours. For example, 6000 / 30 / 8 = 25. Then 4 hours at factor 1.5 give
                // 6 × 25 = 150.00.
                var totalSalaryPerHour = (salaryBase.GetValueOrDefault() / daysNumberMonth / hoursNumberDay);

                overtimeRequestDto.Cost = Math.Round(overtimeRequestDto.HoursCountAfterFactor.Value * totalSalaryPerHour, 2);
            }

            // A request with unchanged cost center and effect code is not written unless the
            // attendance-only parameter is on.
            if (updateRequestFromFinal || request.CostCenter != dto.CostCenter || request.OvertimeEffectCode != dto.OvertimeEffectCode)
                _unitOfWork.OverTimeRequestFinalSignatureRepo.UpdateCostCenterInRequest(_mapper.Map<OverTimeRequest>(overtimeRequestDto), updateRequestFromFinal);
        }

        /// <summary>
        /// When the DTO comes from an index save, this method fills its minutes on the server
        /// instead of taking the caller's. If a signature on the request is done, its stored
        /// minutes are copied. Otherwise the minutes are worked out from attendance much as
        /// PrepareOverTimeFinal does, except that missing attendance throws instead of setting a
        /// message. Without FromSaveIndex the DTO is left as is.
        /// </summary>
        private void SetPropAndValidateWhenSaveFromIndex(OverTimeRequestFinalSignatureDto dto)
        {

            var startPeriodTransaction = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFStartPeriodTransaction));
            var calculateBeforeTimeIn = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WfCalculateOvertimeBeforeShift)));
            if (dto.FromSaveIndex)
            {
                var haveAnySignatureDone = _unitOfWork.OverTimeRequestFinalSignatureRepo.CheckHaveAnySignatureDone(dto.OverTimeRequestId);
                var overTimeRequest = _unitOfWork.OverTimeRequestRepo.GetById(dto.OverTimeRequestId);
                if (!haveAnySignatureDone)
                {
                    // validate Overtime Final FromTime Attandance not empty
                    var updateRequestFromFinal = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFOvertimeFinalFromTimeAttandanceOnly)));

                    double overMinutesAttandanceEvenning = 0, overMinutesAttandanceMorning = 0, overMinutesEvenning = 0, overMinutesMorning = 0;
                    var results = _unitOfWork.EmployeeRepo.GetEmployeeOverTimeMinutes(overTimeRequest.EmployeeId, overTimeRequest.RequestDate, Convert.ToInt32(startPeriodTransaction));
                    string overTimeTo = results.overTimeTo;
                    string overTimeFrom = results.overTimeFrom;
                    var shiftCode = results.ShiftCode;
                    double overMinutes = results.overMinutes;

                    #region  calculateBeforeTime
                    if (updateRequestFromFinal)
                    {
                        // In attendance-only mode, saving with no attendance window stops with an
                        // exception.
                        if (string.IsNullOrEmpty(overTimeFrom) || string.IsNullOrEmpty(overTimeTo))
                        {
                            throw new CustomException(OverTimeRequestRes.MsgOvertimeFinalFromTimeAttandanceNotVaild);
                        }
                    }

                    if (results.ShiftTimeFrom != null)
                    {
                        var shiftFromTime = results.ShiftTimeFrom.Split(':');
                        TimeSpan shiftFromTimeSpan = new TimeSpan(Convert.ToInt32(shiftFromTime[0]), Convert.ToInt32(shiftFromTime[1]), 0);

                        // In this save path, pre-shift overtime only checks the setting, that the
                        // request ends by the shift start and that there is a clock-in. It does
                        // not compare the request with the clock-in or check
                        // IgnoreMinutesBeforeTimeIn the way PrepareOverTimeFinal does.
                        if (calculateBeforeTimeIn && overTimeRequest.TimeTo <= shiftFromTimeSpan && !string.IsNullOrEmpty(results.AcTimeIn))
                        {
                            // AcTimeIn must be in "HH:mm" form here, or Split or Convert throws.
                            overTimeFrom = results.AcTimeIn;

                            var time = overTimeFrom.Split(':');
                            TimeSpan AcTimeInTimeSpan = new TimeSpan(Convert.ToInt32(time[0]), Convert.ToInt32(time[1]), 0);
                            overTimeTo = results.ShiftTimeFrom;
                            var shiftStartParts = overTimeTo.Split(':');
                            TimeSpan timeBeforeShift = new TimeSpan(Convert.ToInt32(shiftStartParts[0]), Convert.ToInt32(shiftStartParts[1]), 0) - AcTimeInTimeSpan;
                            overMinutes = timeBeforeShift.TotalMinutes;
                        }
                    }

                    if (updateRequestFromFinal && !string.IsNullOrEmpty(overTimeFrom) && !string.IsNullOrEmpty(overTimeTo))
                    {
                        var from = overTimeFrom.Split(':');
                        TimeSpan fromTimeSpan = new TimeSpan(Convert.ToInt32(from[0]), Convert.ToInt32(from[1]), 0);

                        var to = overTimeTo.Split(':');
                        TimeSpan toTimeSpan = new TimeSpan(Convert.ToInt32(to[0]), Convert.ToInt32(to[1]), 0);

                        // The overtime type is taken again from the attendance window. It is
                        // copied onto the DTO, because UpdateRequestCostCenterBeforSaveSignature
                        // reads OvertimeTypeCode and the attendance strings from it.
                        var overtimeType = GetOverTimeFactor(overTimeRequest.EmployeeId, overTimeRequest.RequestDate, fromTimeSpan, toTimeSpan, false, false);
                        overTimeRequest.OvertimeTypeCode = overtimeType.OvertimeTypeCode;

                        dto.OvertimeTypeCode = overTimeRequest.OvertimeTypeCode.GetValueOrDefault();
                        dto.OverTimeFromAttandance = overTimeFrom;
                        dto.OverTimeToAttandance = overTimeTo;
                    }
                    #endregion

                    // The request is mapped after its type may have changed, so the type 11 check
                    // and the split below use the attendance-based type.
                    var overTimeReqdto = _mapper.Map<OverTimeRequestDto>(overTimeRequest);
                    if (overTimeRequest.OvertimeTypeCode == 11)
                    {
                        CalcOverTimeMorningAndEvening(overTimeReqdto, ref overMinutesAttandanceEvenning, ref overMinutesAttandanceMorning, out overMinutesEvenning, out overMinutesMorning, overTimeTo, overTimeFrom);
                        // Precedence makes this (attendance-only || attendance < requested) ?
                        // attendance : requested. For example, 150 attendance minutes against 120
                        // requested give 120 normally and 150 in attendance-only mode.
                        dto.ActualMinutesMorning = updateRequestFromFinal || overMinutesAttandanceMorning < overMinutesMorning ? overMinutesAttandanceMorning : overMinutesMorning;
                        dto.ActualMinutesEvening = updateRequestFromFinal || overMinutesAttandanceEvenning < overMinutesEvenning ? overMinutesAttandanceEvenning : overMinutesEvenning;

                    }
                    else
                    {
                        string msgOverTimeDependOn = null; string dependOnTimeFrom = string.Empty; string dependOnTimeTo = string.Empty;
                        // For types other than 11, the window is moved to start at the shift end
                        // before the vacation or permission check can replace it.
                        GetShiftDetails(shiftCode, out string ShiftName, out string shiftFromTime, out string shiftToTime, results);
                        overTimeFrom = shiftToTime;
                        if (overTimeReqdto.DependOn != 0)
                        {
                            CheckOverTimeDependOn(overTimeReqdto, ref overTimeTo, ref overTimeFrom, ref overMinutes, ref msgOverTimeDependOn, ref dependOnTimeFrom, ref dependOnTimeTo, shiftToTime);
                        }
                        // Same rule as above: attendance minutes win in attendance-only mode, and
                        // otherwise the lower figure wins.
                        dto.ActualMinutes = updateRequestFromFinal || overMinutes < overTimeRequest.MinutesCount ? overMinutes : overTimeRequest.MinutesCount;

                    }
                }
                else
                {
                    if (haveAnySignatureDone)
                    {
                        // The stored minutes of the completed signature overwrite whatever the
                        // caller sent.
                        var signatureId = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetSignatureCodeDone(overTimeRequest.OverTimeRequestId);
                        var signature = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetFinalSignatureById(signatureId);
                        dto.ActualMinutes = signature.ActualMinutes;
                        dto.ActualMinutesEvening = signature.ActualMinutesEvening;
                        dto.ActualMinutesMorning = signature.ActualMinutesMorning;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the Firebase template code from the signature status. Approved and Refused each
        /// have their own final template, and any other status uses the general final template.
        /// </summary>
        private int GetNotificationTemplateForRequest(byte Approved)
        {
            if (Approved == (byte)RequestStatusEnum.Approved)
                return (int)NotificationTemplateEnum.OverTimeRequestFinalApproved;

            else if (Approved == (byte)RequestStatusEnum.Refused)
                return (int)NotificationTemplateEnum.OverTimeRequestFinalRefused;

            else
                return (int)NotificationTemplateEnum.OverTimeRequestFinal;
        }

        /// <summary>
        /// Checks a signature before it is saved and throws CustomException on the first rule
        /// broken. First come the after-track recipients, then the comment rules (index saves
        /// only), then existence, turn and user, then the hour limits. Refused signatures skip the
        /// hour limits.
        /// </summary>
        private void validateSaveSignature(OverTimeRequestFinalSignatureDto dto)
        {
            CheckSendEmailAfterTrackToUserType(dto);

            if (dto.FromSaveIndex)
            {
                // A refusal without a comment is blocked only when the request type makes refusal
                // comments mandatory. An Inverse status always needs a comment.
                if (dto.Approved == (byte)RequestStatusEnum.Refused &&
                    string.IsNullOrEmpty(dto.SignatureComment))
                {
                    if (_unitOfWork.WfCommenRepo.CheckSignatureRefusedComentMandatory((int)RequestTypeEnum.OverTimeRequest))
                    {
                        throw new CustomException(WorkflowCommonRes.MsgSignatureRefusedComentMandatory);
                    }
                }
                else if (dto.Approved == (byte)RequestStatusEnum.Approved
                         && string.IsNullOrEmpty(dto.SignatureComment))
                {
                    if (_unitOfWork.WfCommenRepo.CheckSignatureApprovedComentMandatory((int)RequestTypeEnum.OverTimeRequest))
                    {
                        throw new CustomException(WorkflowCommonRes.MsgSignatureApprovedComentMandatory);
                    }
                }
                else if (dto.Approved == (byte)RequestStatusEnum.Inverse
                    && string.IsNullOrEmpty(dto.SignatureComment))
                {
                    throw new CustomException(WorkflowCommonRes.SignatureCommentInverseRequired);
                }
            }

            // A null signature id is looked up as 0. An id that does not exist throws
            // NotExistException here.
            var actionItem = GetFinalSignatureById(dto.OverTimeRequestFinalSignatureId.GetValueOrDefault());
            // Turn 1 and Turn 2 are rejected with "action taken" and "not your turn"; any other
            // value goes on to the user check.
            if (actionItem.Turn == 1)
                throw new CustomException(WorkflowCommonRes.SignatureActionTaken);
            if (actionItem.Turn == 2)
                throw new CustomException(WorkflowCommonRes.SignatureNotPendingYourTurn);
            if (actionItem.UserId != dto.UserId)
                throw new CustomException(WorkflowCommonRes.SignatureNotPendingInThisUser);
            var minOverTimeHours = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFMinOverTimeHoursCount)));
            var maxOverTimeHours = Convert.ToDouble(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFMaxOverTimeHoursCount)));
            var overTimeNumberShiftHours = Convert.ToDouble(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFOverTimeNumberShiftHours)));

            // When ActualMinutes is null, the morning and evening parts are added instead; if
            // either part is null, the total is 0 hours. For example, 90 + 45 = 135 minutes, which
            // is 2.25 hours.
            var timeOverTime = (dto.ActualMinutes ?? (dto.ActualMinutesMorning + dto.ActualMinutesEvening));
            var actualHours = Math.Round(timeOverTime.GetValueOrDefault() / 60, 2);

            if (dto.Approved != (byte)RequestStatusEnum.Refused)
            {
                if (actualHours < minOverTimeHours)
                {
                    throw new CustomException(OverTimeRequestRes.MsgActualMinuteValidation);
                }
                else if (actualHours > maxOverTimeHours)
                {
                    throw new CustomException(string.Format(OverTimeRequestRes.OverTimeRequired, maxOverTimeHours));
                }
                else if ((dto.OvertimeEffectCode == (byte)OverTimeRequestEffectEnum.WorkerDays ||
                          dto.OvertimeEffectCode == (byte)OverTimeRequestEffectEnum.WorkerHours))
                {
                    // WorkerDays and WorkerHours effects also need at least the configured shift
                    // hours. For example, with 8 shift hours, 6 actual hours are rejected.
                    if (actualHours < overTimeNumberShiftHours)
                    {
                        throw new CustomException(string.Format(OverTimeRequestRes.OvertimeHoursShouldBeMoreThanOrEqualOverTimeShiftHours, overTimeNumberShiftHours));
                    }
                }
            }

        }

        /// <summary>
        /// Blocks the approval at the last step when someone who must be emailed after the track
        /// cannot be found. The check runs only when the request type sends email notifications and
        /// the signature approves. Each comma-separated user type on the track must resolve to an
        /// employee, unless the track has SkippSendEmailAfterTrack set.
        /// </summary>
        private void CheckSendEmailAfterTrackToUserType(OverTimeRequestFinalSignatureDto dto)
        {
            var overTimeRequest = _unitOfWork.OverTimeRequestRepo.GetById(dto.OverTimeRequestId);
            var requestType = _unitOfWork.WfCommenRepo.GetRequestType((int)RequestTypeEnum.OverTimeRequest);
            if (requestType.SendEmailNotification && dto.Approved == (int)RequestStatusEnum.Approved)
            {
                var maxSignatureStep = overTimeRequest.WfOverTimeRequestFinalSignatures.Select(x => x.StepNumber).Max();
                // The signature id must belong to this request's signatures, or FirstOrDefault
                // returns null here.
                var currentStep = overTimeRequest.WfOverTimeRequestFinalSignatures.FirstOrDefault(x => x.OverTimeRequestFinalSignatureId == dto.OverTimeRequestFinalSignatureId).StepNumber;
                if (maxSignatureStep == currentStep && !string.IsNullOrEmpty(overTimeRequest.TrackCodeNavigation.SendEmailAfterTrackToUserTypes))
                {
                    // int.Parse allows spaces around each entry, so "3, 5" gives [3, 5], but an
                    // empty entry as in "3," throws FormatException.
                    var sendEmailAfterTrackToUserTypes = overTimeRequest.TrackCodeNavigation.SendEmailAfterTrackToUserTypes.Split(',').Select(int.Parse).ToList();
                    foreach (var userType in sendEmailAfterTrackToUserTypes)
                    {
                        var results = _unitOfWork.EmployeeRepo.GetEmployeeType(overTimeRequest.EmployeeId, userType);
                        var emp = GetEmployeeByUserType(results, userType);
                        if (emp == null && !overTimeRequest.TrackCodeNavigation.SkippSendEmailAfterTrack)
                        {
                            throw new CustomException(WorkflowCommonRes.MsgCantSaveSignatureBecauseSendEmailAfterTrackToUserTypeNotExist);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the signature mail and returns the user ids that SendSignaturedMail reports, for
        /// the Firebase after-track list. The list is empty when mail is off. The mail holds a
        /// template for this signature's status, a new-request template for the next signer only
        /// when userCode is positive, and an after-track template only once the request is no
        /// longer UnderProcedure.
        /// </summary>
        private List<int> SendMail(OverTimeRequestFinalSignatureDto dto, int userCode, OverTimeRequestDto requestDto)
        {
            List<int> usersNotifAfterTrack = new List<int>();
            if (SendMailData.IsSendMail)
            {
                // The signer is looked up as a PersonnelSupervisor user type by the signing user's
                // id.
                var result = _unitOfWork.EmployeeRepo.GetEmployeeType(0, (int)UserTypes.PersonnelSupervisor, dto.UserId);
                var empCurrentStep = GetEmployeeByUserType(result, (int)UserTypes.PersonnelSupervisor, dto.UserId);

                var emailTemplateDto = new EmailTemplateDto();
                if (requestDto.FinalApproval != (int)RequestStatusEnum.UnderProcedure)
                {
                    var currentTrack = _unitOfWork.TrackRepo.GetById(requestDto.FinalApprovalTrackCode.GetValueOrDefault());
                    // A request that is finally approved uses the track's approved after-track
                    // template; any other final state uses the refused one.
                    var emailUserTypeAfterTrackTemplateCode = requestDto.FinalApproval == (int)RequestStatusEnum.Approved ? currentTrack.EmailUserTypeAfterTrackTemplateCode : currentTrack.EmailUserTypeRefusedAfterTrackTemplateCode;
                    emailTemplateDto = GetEmailTemplateForRequest(requestDto, dto.Approved, empCurrentStep, null, emailUserTypeAfterTrackTemplateCode);
                }


                var signatureMailDto = new SignatureMailDto
                {
                    EmployeeId = requestDto.EmployeeId,
                    RequestCreatedBy = requestDto.RecordAddBy,
                    NextUserTrackCode = userCode,
                    UserId = dto.UserId,
                    RequestId = requestDto.OverTimeRequestId.GetValueOrDefault(),
                    RequestTypeId = (int)RequestTypeEnum.OverTimeRequest,
                    TrackCode = requestDto.FinalApprovalTrackCode.GetValueOrDefault(),
                    Approved = dto.Approved,
                    DepartmentApproval = requestDto.FinalApproval,
                    emailTemplate = GetEmailTemplateForRequest(requestDto, dto.Approved, empCurrentStep),
                    sendingEmailTemplate = userCode <= 0 ? null : GetEmailTemplateForRequest(requestDto, (int)RequestStatusEnum.UnderProcedure, empCurrentStep),
                    emailTemplateAfterTrack = emailTemplateDto
                };
                usersNotifAfterTrack = SendSignaturedMail(signatureMailDto);
            }
            return usersNotifAfterTrack;
        }

        /// <summary>
        /// Chooses an email template by status and the employee's level, then fills it.
        /// UnderProcedure and Hesitated share the new-request template. A templateAfterTrack code
        /// replaces the template chosen by status. Body and message are filled through Razor with
        /// the request and employee fields, and the message is stripped to plain text.
        /// </summary>
        private EmailTemplateDto GetEmailTemplateForRequest(OverTimeRequestDto overTimeRequest, byte status, EmployeeDto signatoryEmployee, EmployeeDto receiverUser = null, int? templateAfterTrack = null)
        {
            var employee = _unitOfWork.EmployeeRepo.GetEmployeeInfo(overTimeRequest.EmployeeId, ApplicationContext.AppConfiguration.CurrentLanguage, 0);
            var emailTemplate = new EmailTemplateDto();
            switch (status)
            {
                case (int)RequestStatusEnum.UnderProcedure:
                case (int)RequestStatusEnum.Hesitated:
                    emailTemplate =
                        _mapper.Map<EmailTemplateDto>(_unitOfWork.WfCommenRepo.GetEmailTemplate((int)EmailTemplateItems.NewOverTimeRequest,
                        employee.LevelCode.GetValueOrDefault()));
                    break;
                case (int)RequestStatusEnum.Approved:
                    emailTemplate =
                        _mapper.Map<EmailTemplateDto>(_unitOfWork.WfCommenRepo.GetEmailTemplate((int)EmailTemplateItems.OverTimeRequestApproved,
                        employee.LevelCode.GetValueOrDefault()));

                    break;
                case (int)RequestStatusEnum.Refused:
                    emailTemplate =
                        _mapper.Map<EmailTemplateDto>(_unitOfWork.WfCommenRepo.GetEmailTemplate((int)EmailTemplateItems.OverTimeRequestRefused,
                        employee.LevelCode.GetValueOrDefault()));
                    break;
            }

            // The template chosen by status is still fetched first and then discarded when an
            // after-track code is given.
            if (templateAfterTrack != null)
                emailTemplate = _mapper.Map<EmailTemplateDto>(_unitOfWork.WfCommenRepo.GetEmailTemplateByCode(templateAfterTrack.GetValueOrDefault()));

            var requestType = _unitOfWork.WfCommenRepo.GetRequestType((int)RequestTypeEnum.OverTimeRequest);
            var requestTypeDto = _mapper.Map<WfRequestTypeDto>(requestType);
            var templateFields = GetTemplateFields(GetSignatureLink(requestTypeDto, overTimeRequest.OverTimeRequestId.GetValueOrDefault(), 0), overTimeRequest, signatoryEmployee, receiverUser, employee);
            emailTemplate.Body = emailTemplate.Body.RazorParse(templateFields);
            if (!string.IsNullOrEmpty(emailTemplate.MessageTemplate))
            {
                emailTemplate.MessageTemplate = emailTemplate.MessageTemplate.RazorParse(templateFields);
                emailTemplate.MessageTemplate = emailTemplate.MessageTemplate.HTMLStripper();
            }
            // Only the two name codes append text; any other code appends an empty string and
            // leaves a trailing space. For example, a subject "Overtime approved" becomes
            // "Overtime approved " plus the employee's name.
            if (emailTemplate.SubjectAppendCode != null)
            {
                var subject_append = string.Empty;
                switch ((SubjectAppendItems)emailTemplate.SubjectAppendCode)
                {
                    case SubjectAppendItems.EmpArabicName:
                        subject_append = employee.Arabic_Name;
                        break;
                    case SubjectAppendItems.EmpEnglishName:
                        subject_append = employee.English_Name;
                        break;
                }
                emailTemplate.Subject = emailTemplate.Subject + " " + subject_append;
            }
            return emailTemplate;
        }

        /// <summary>
        /// Sends the Firebase notification with one or two mobile templates. The first is built
        /// from the code chosen at save time. If the request is no longer UnderProcedure, the code
        /// on the passed object is switched to final approved or refused and a second after-track
        /// template is built. The order matters, because the first template must be built before
        /// the code is replaced.
        /// </summary>
        private void SendFirebaseNotification(OverTimeRequestDto requestDto, FirebaseNotificationCommenDto firebaseNotification)
        {
            firebaseNotification.MobileNotificationTemplate = GetNotificationTemplateForRequest(requestDto, firebaseNotification);
            if (requestDto.FinalApproval != (int)RequestStatusEnum.UnderProcedure)
            {
                firebaseNotification.NotificationTemplateCode = requestDto.FinalApproval == (int)RequestStatusEnum.Approved ? (int)NotificationTemplateEnum.RequestApprovedFinal : (int)NotificationTemplateEnum.RequestRefusedFinal;
                firebaseNotification.MobileNotificationTemplateAfterTrack = GetNotificationTemplateForRequest(requestDto, firebaseNotification);
            }
            SendFirebaseNotificationSig(firebaseNotification);
        }

        /// <summary>
        /// Fills a mobile template in both languages. The signatory comes from the current user as
        /// a PersonnelSupervisor and the fields come from the request's employee.
        /// </summary>
        private MobileNotificationTemplateDto GetNotificationTemplateForRequest(OverTimeRequestDto requestDto, FirebaseNotificationCommenDto firebaseNotification)
        {
            var result = _unitOfWork.EmployeeRepo.GetEmployeeType(0, (int)UserTypes.PersonnelSupervisor, firebaseNotification.CurrentUserCode);
            var empCurrentStep = GetEmployeeByUserType(result, (int)UserTypes.PersonnelSupervisor, firebaseNotification.CurrentUserCode);
            var employee = _unitOfWork.EmployeeRepo.GetEmployeeInfo(requestDto.EmployeeId, ApplicationContext.AppConfiguration.CurrentLanguage, 0);
            var notificationTemplate = _unitOfWork.WfCommenRepo.GetTemplateByNotificationTypeForRequest(firebaseNotification.NotificationTemplateCode, firebaseNotification.RequestType, 0);
            var notificationTemplateDto = _mapper.Map<MobileNotificationTemplateDto>(notificationTemplate);
            var requestType = _unitOfWork.WfCommenRepo.GetRequestType((int)RequestTypeEnum.OverTimeRequest);
            var requestTypeDto = _mapper.Map<WfRequestTypeDto>(requestType);
            var templateFields = GetTemplateFields(GetSignatureLink(requestTypeDto, requestDto.OverTimeRequestId.GetValueOrDefault(), 0), requestDto, empCurrentStep, null, employee);

            notificationTemplateDto.Body = notificationTemplateDto.Body.RazorParse(templateFields);
            notificationTemplateDto.Arabic_Body = notificationTemplateDto.Arabic_Body.RazorParse(templateFields);

            return notificationTemplateDto;
        }

        /// <summary>
        /// Copies request and employee values into the fields used in email and mobile templates. A
        /// null signatory or receiver gives empty names, and the request date is written as
        /// "yyyy-MM-dd".
        /// </summary>
        private static OverTimeRequestFields GetTemplateFields(string signatureLink, OverTimeRequestDto overTimeRequest, EmployeeDto signatoryEmployee, EmployeeDto receiverUser, EmployeeInfo employee)
        {
            return new OverTimeRequestFields
            {
                EmployeeName = employee.English_Name,
                EmployeeNameAr = employee.Arabic_Name,
                DepartmentName = employee.DepartmentName,
                DepartmentNameAr = employee.DepartmentNameAr,
                SectionName = employee.SectionName,
                SectionNameAr = employee.SectionNameAr,
                RequestDate = overTimeRequest.RequestDate.ToString("yyyy-MM-dd"),
                TotalMinutes = overTimeRequest.MinutesCount.ToString(),
                TotalHours = overTimeRequest.HoursCount.ToString(),
                SignatoryName = signatoryEmployee == null ? string.Empty : signatoryEmployee.English_Name,
                SignatoryNameAr = signatoryEmployee == null ? string.Empty : signatoryEmployee.Arabic_Name,
                ReceiverUserNameAr = receiverUser == null ? string.Empty : receiverUser.Arabic_Name,
                ReceiverUserNameEn = receiverUser == null ? string.Empty : receiverUser.English_Name,
                SignatureLink = signatureLink
            };
        }

        /// <summary>
        /// Prepares the form for a new final signature on request id. It loads the request with any
        /// attachment, the employee info and the comment rules, then works out the attendance
        /// figures. It also applies the attendance-only parameter, the pre-shift window, the
        /// overtime factors and the balance of due days. Missing attendance in attendance-only mode
        /// does not throw; it sets ErrorMessage and CantEdit and the figures are still filled in.
        /// </summary>
        public async Task<OverTimeFinalSigDetailsDto> PrepareOverTimeFinal(long id)
        {
            var overTimeFinalPrepare = new OverTimeFinalSigDetailsDto();
            var request = _unitOfWork.OverTimeRequestRepo.GetById(id);
            var overTimeRequestDto = _mapper.Map<OverTimeRequestDto>(request);
            // The attachment is fetched only when the request names a file, from Azure or locally
            // depending on WFWorkedAzure.
            if (!string.IsNullOrEmpty(overTimeRequestDto.FileName))
            {
                var workedAzureConfig =
                Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFWorkedAzure)));
                await GetAttachment(overTimeRequestDto, workedAzureConfig);
            }

            overTimeFinalPrepare.OverTimeRequest = overTimeRequestDto;
            var employee = _unitOfWork.EmployeeRepo.GetEmployeeInfo(overTimeRequestDto.EmployeeId, ApplicationContext.AppConfiguration.CurrentLanguage, 0);
            var employeeDto = _mapper.Map<EmployeeInfoOutPutDto>(employee);
            overTimeFinalPrepare.EmployeeInfo = employeeDto;
            var requestType = _unitOfWork.WfCommenRepo.GetRequestType((int)RequestTypeEnum.OverTimeRequest);
            overTimeFinalPrepare.SignatureApprovedCommentMandatory = requestType.SignatureApprovedCommentMandatory;
            overTimeFinalPrepare.SignatureRefusedComentMandatory = requestType.SignatureRefusedComentMandatory;
            var startPeriodTransaction = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFStartPeriodTransaction));

            var updateRequestFromFinal = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFOvertimeFinalFromTimeAttandanceOnly)));
            var calculateBeforeTimeIn = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WfCalculateOvertimeBeforeShift)));
            
            double overMinutesAttandanceEvenning = 0, overMinutesAttandanceMorning = 0, overMinutesEvenning = 0, overMinutesMorning = 0;
            var results = _unitOfWork.EmployeeRepo.GetEmployeeOverTimeMinutes(overTimeRequestDto.EmployeeId, overTimeRequestDto.RequestDate, Convert.ToInt32(startPeriodTransaction));
            string overTimeTo = results.overTimeTo;
            string overTimeFrom = results.overTimeFrom;
            var shiftCode = results.ShiftCode;
            double overMinutes = results.overMinutes;

            #region  calculateBeforeTime
            // Pre-shift time counts only when every condition holds: the parameter is on,
            // IgnoreMinutesBeforeTimeIn is false, the request ends by the shift start and begins
            // at or after the clock-in. For example, clock-in 06:30, shift start 08:00 and request
            // 07:00 to 08:00 all qualify.
            bool haveToUseAttandance = false; 

            if (results.ShiftTimeFrom != null && !string.IsNullOrEmpty(results.AcTimeIn))
            {
                var shiftFromTimeParts = results.ShiftTimeFrom.Split(':');
                TimeSpan shiftFromTimeSpan = new TimeSpan(Convert.ToInt32(shiftFromTimeParts[0]), Convert.ToInt32(shiftFromTimeParts[1]), 0);
                // AcTimeIn is split on ':' and needs at least hours and minutes. Without a
                // clock-in no time before the shift is counted.
                var time = results.AcTimeIn.Split(':');
                TimeSpan AcTimeInTimeSpan = new TimeSpan(Convert.ToInt32(time[0]), Convert.ToInt32(time[1]), 0);

                haveToUseAttandance = calculateBeforeTimeIn && results.IgnoreMinutesBeforeTimeIn == false && overTimeRequestDto.TimeTo <= shiftFromTimeSpan && overTimeRequestDto.TimeFrom >= AcTimeInTimeSpan;
            }

            if (updateRequestFromFinal)
            {
                if (string.IsNullOrEmpty(overTimeFrom) || string.IsNullOrEmpty(overTimeTo))
                {
                    overTimeFinalPrepare.ErrorMessage = OverTimeRequestRes.MsgOvertimeFinalFromTimeAttandanceNotVaild;
                    overTimeFinalPrepare.CantEdit = true;
                }
            }

            // In attendance-only mode the type is taken from the attendance window. This changes
            // the same DTO already placed in OverTimeRequest, so the form shows the
            // attendance-based type.
            if (updateRequestFromFinal && !string.IsNullOrEmpty(overTimeFrom) && !string.IsNullOrEmpty(overTimeTo))
            {
                var from = overTimeFrom.Split(':');
                TimeSpan fromTimeSpan = new TimeSpan(Convert.ToInt32(from[0]), Convert.ToInt32(from[1]), 0);

                var to = overTimeTo.Split(':');
                TimeSpan toTimeSpan = new TimeSpan(Convert.ToInt32(to[0]), Convert.ToInt32(to[1]), 0);

                var attendanceOvertimeType = GetOverTimeFactor(overTimeRequestDto.EmployeeId, overTimeRequestDto.RequestDate, fromTimeSpan, toTimeSpan, false, false);
                overTimeRequestDto.OvertimeTypeCode = attendanceOvertimeType.OvertimeTypeCode;
            }
            
            #endregion

            // The split uses the raw attendance window, before it is moved to the shift end.
            if (overTimeRequestDto.OvertimeTypeCode == 11)
                CalcOverTimeMorningAndEvening(overTimeRequestDto, ref overMinutesAttandanceEvenning, ref overMinutesAttandanceMorning, out overMinutesEvenning, out overMinutesMorning, overTimeTo, overTimeFrom);


            GetShiftDetails(shiftCode, out string ShiftName, out string shiftFromTime, out string shiftToTime, results);
            overTimeFrom = shiftToTime;
            overTimeFinalPrepare.OvertimeTypeName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ?
                      _unitOfWork.OverTimeTypeRepo.GetById(overTimeRequestDto.OvertimeTypeCode.GetValueOrDefault()).Arabic_Name : _unitOfWork.OverTimeTypeRepo.GetById(overTimeRequestDto.OvertimeTypeCode.GetValueOrDefault()).Name;



            string msgOverTimeDependOn = null; string dependOnTimeFrom = string.Empty; string dependOnTimeTo = string.Empty;

            if (overTimeRequestDto.DependOn != 0)
            {
                CheckOverTimeDependOn(overTimeRequestDto, ref overTimeTo, ref overTimeFrom, ref overMinutes, ref msgOverTimeDependOn, ref dependOnTimeFrom, ref dependOnTimeTo, shiftToTime);
            }

            // This runs after the vacation or permission step, so a pre-shift window replaces any
            // window set there. For example, clock-in 06:30 and shift start 08:00 give 90 minutes
            // from "06:30" to the shift start string.
            if (haveToUseAttandance)
            {
                overTimeFrom = results.AcTimeIn;

                var time = overTimeFrom.Split(':');
                TimeSpan AcTimeInTimeSpan = new TimeSpan(Convert.ToInt32(time[0]), Convert.ToInt32(time[1]), 0);
                overTimeTo = results.ShiftTimeFrom;
                var shiftStartParts = overTimeTo.Split(':');
                TimeSpan timeBeforeShift = new TimeSpan(Convert.ToInt32(shiftStartParts[0]), Convert.ToInt32(shiftStartParts[1]), 0) - AcTimeInTimeSpan;
                overMinutes = timeBeforeShift.TotalMinutes;
            }

            overTimeFinalPrepare.OverMinutes = overMinutes;
            overTimeFinalPrepare.MsgOverTimeDependOn = msgOverTimeDependOn;
            overTimeFinalPrepare.DependOnTimeFrom = dependOnTimeFrom;
            overTimeFinalPrepare.DependOnTimeTo = dependOnTimeTo;
            overTimeFinalPrepare.ShiftName = ShiftName;
            overTimeFinalPrepare.ShiftFromTime = shiftFromTime;
            overTimeFinalPrepare.ShiftToTime = shiftToTime;
            overTimeFinalPrepare.OverMinutesEvening = overMinutesEvenning;
            overTimeFinalPrepare.OverMinutesMorning = overMinutesMorning;
            overTimeFinalPrepare.AttandanceOverMinutesEvening = overMinutesAttandanceEvenning;
            overTimeFinalPrepare.AttandanceOverMinutesMorning = overMinutesAttandanceMorning;

            double? actualMinutesEvening;
            double? actualMinutesMorning;
            double? actualMinutes;
            if (_unitOfWork.OverTimeRequestFinalSignatureRepo.CheckHaveAnySignatureDone(overTimeRequestDto.OverTimeRequestId.GetValueOrDefault()))
            {
                var signatureId = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetSignatureCodeDone(overTimeRequestDto.OverTimeRequestId.GetValueOrDefault());
                var signature = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetFinalSignatureById(signatureId);
                actualMinutes = signature.ActualMinutes;
                actualMinutesEvening = signature.ActualMinutesEvening;
                actualMinutesMorning = signature.ActualMinutesMorning;
            }
            else
            {
                // Precedence makes each of these (attendance-only || attendance < requested) ?
                // attendance : requested, so attendance-only mode may give more than was
                // requested.
                actualMinutes = (updateRequestFromFinal || overMinutes < overTimeRequestDto.MinutesCount) ? overMinutes : overTimeRequestDto.MinutesCount;
                actualMinutesEvening = updateRequestFromFinal || overMinutesAttandanceEvenning < overMinutesEvenning ? overMinutesAttandanceEvenning : overMinutesEvenning;
                actualMinutesMorning = updateRequestFromFinal || overMinutesAttandanceMorning < overMinutesMorning ? overMinutesAttandanceMorning : overMinutesMorning;
            }

            var overtimeType = _unitOfWork.OverTimeTypeRepo.GetById(overTimeRequestDto.OvertimeTypeCode.GetValueOrDefault());
            
            // For the WorkerDays effect, a positive BalanceFactor replaces Factor. The morning and
            // evening factors stay 0 unless the type is 11, which takes them from the Morning_Cost
            // and Evening_Cost types.
            var factor = overtimeType.Factor;
            if (overTimeRequestDto.OvertimeEffectCode == (byte)OverTimeRequestEffectEnum.WorkerDays && overtimeType.BalanceFactor != null && overtimeType.BalanceFactor > 0)
                factor = overtimeType.BalanceFactor.GetValueOrDefault();
                
            overTimeFinalPrepare.Factor = factor;
            overTimeFinalPrepare.FactorMorning = 0;
            overTimeFinalPrepare.FactorEvening = 0;
            if (overTimeRequestDto.OvertimeTypeCode == 11)
            {
                var morningOvertimeType = _unitOfWork.OverTimeTypeRepo.GetById((int)OvertimeTypeEnum.Morning_Cost);
                var eveningOvertimeType = _unitOfWork.OverTimeTypeRepo.GetById((int)OvertimeTypeEnum.Evening_Cost);

                overTimeFinalPrepare.FactorMorning = morningOvertimeType.Factor;
                overTimeFinalPrepare.FactorEvening = eveningOvertimeType.Factor;
                if (overTimeRequestDto.OvertimeEffectCode == (byte)OverTimeRequestEffectEnum.WorkerDays && morningOvertimeType.BalanceFactor != null && morningOvertimeType.BalanceFactor > 0)
                    overTimeFinalPrepare.FactorMorning = morningOvertimeType.BalanceFactor.GetValueOrDefault();
                if (overTimeRequestDto.OvertimeEffectCode == (byte)OverTimeRequestEffectEnum.WorkerDays && eveningOvertimeType.BalanceFactor != null && eveningOvertimeType.BalanceFactor > 0)
                    overTimeFinalPrepare.FactorEvening = eveningOvertimeType.BalanceFactor.GetValueOrDefault();
            }


            // BalanceDueDay stays 1 unless WFPlacementOvertimeFinalHoursToShifthours is on and the
            // effect is WorkerDays. In that case it is minutes × factor / 60 / shift hours,
            // rounded to 2 places. For example, 240 × 1.5 / 60 / 8 = 0.75. For type 11 it is the
            // sum of the two parts: morning 120 at 1.25 gives 0.31 and evening 60 at 2 gives 0.25,
            // which makes 0.56.
            overTimeFinalPrepare.BalanceDueDay = 1;
            if (Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFPlacementOvertimeFinalHoursToShifthours))))
            {
                if (overTimeRequestDto.OvertimeEffectCode == (byte)OverTimeRequestEffectEnum.WorkerDays)
                {
                    var overTimeNumberShiftHours = Convert.ToDouble(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFOverTimeNumberShiftHours)));
                    if (overTimeRequestDto.OvertimeTypeCode == 11)
                    {
                        double balanceDueMorning = Math.Round(actualMinutesMorning.GetValueOrDefault() * overTimeFinalPrepare.FactorMorning / 60 / overTimeNumberShiftHours, 2);
                        double balanceDueEvening = Math.Round(actualMinutesEvening.GetValueOrDefault() * overTimeFinalPrepare.FactorEvening / 60 / overTimeNumberShiftHours, 2);
                        overTimeFinalPrepare.BalanceDueDay = Math.Round(balanceDueMorning + balanceDueEvening, 2);
                    }
                    else
                    {
                        overTimeFinalPrepare.BalanceDueDay = Math.Round(actualMinutes.GetValueOrDefault() * factor / 60 / overTimeNumberShiftHours, 2);
                    }
                }
            }

            // Returns the attendance window as strings. UpdateRequestCostCenterBeforSaveSignature
            // later parses fields of the same names from the DTO it is given.
            overTimeFinalPrepare.OverTimeRequestFinalSignature = new OverTimeRequestFinalSignatureDto
            {
                OverTimeRequestId = id,
                ActualMinutes = actualMinutes,
                ActualMinutesMorning = actualMinutesMorning,
                ActualMinutesEvening = actualMinutesEvening,
                OvertimeTypeCode = overTimeRequestDto.OvertimeTypeCode.GetValueOrDefault(),
                OverTimeFromAttandance = overTimeFrom,
                OverTimeToAttandance = overTimeTo
            };
            return overTimeFinalPrepare;
        }

        /// <summary>
        /// Works out the final overtime again for each row of a search, one employee request per
        /// row, and writes the results back into the mapped rows. Each row gets its own attendance
        /// query, shift details, request lookup and signature check. Computed minutes are replaced
        /// by those of a completed signature when there is one. There is no pre-shift window here.
        /// </summary>
        public List<OverTimeRequestCalculateEmpOvertimeView> CalculateEmployeesOvertimeFinal(RequestSearchDto searchDto)
        {
            var dataModel = _mapper.Map<RequestSearchModel>(searchDto);
            var result = _unitOfWork.OverTimeRequestFinalSignatureRepo.CalculateEmployeesOvertimeFinal(dataModel, ApplicationContext.AppConfiguration.CurrentLanguage);

            var resultModelDto = _mapper.Map<List<OverTimeRequestCalculateEmpOvertimeView>>(result);

            object startPeriodTransaction = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFStartPeriodTransaction));
            var updateRequestFromFinal = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFOvertimeFinalFromTimeAttandanceOnly)));

            foreach (var emp in resultModelDto)
            {
                double overMinutesAttandanceEvenning = 0, overMinutesAttandanceMorning = 0, overMinutesEvenning = 0, overMinutesMorning = 0;
                var results = _unitOfWork.EmployeeRepo.GetEmployeeOverTimeMinutes(emp.EmployeeId, emp.RequestDate, Convert.ToInt32(startPeriodTransaction));
                string overTimeTo = results.overTimeTo;
                string overTimeFrom = results.overTimeFrom;
                var shiftCode = results.ShiftCode;
                double overMinutes = results.overMinutes;
                // In attendance-only mode, each row's type code comes from its attendance window,
                // which decides whether the morning/evening split runs below.
                if (updateRequestFromFinal)
                {
                    if (!string.IsNullOrEmpty(overTimeFrom) && !string.IsNullOrEmpty(overTimeTo))
                    {
                        var from = overTimeFrom.Split(':');
                        TimeSpan fromTimeSpan = new TimeSpan(Convert.ToInt32(from[0]), Convert.ToInt32(from[1]), 0);

                        var to = overTimeTo.Split(':');
                        TimeSpan toTimeSpan = new TimeSpan(Convert.ToInt32(to[0]), Convert.ToInt32(to[1]), 0);

                        var overtimeType = GetOverTimeFactor(emp.EmployeeId, emp.RequestDate, fromTimeSpan, toTimeSpan, false, false);
                        emp.OvertimeTypeCode = overtimeType.OvertimeTypeCode;
                    }
                }
                GetShiftDetails(shiftCode, out string ShiftName, out string shiftFromTime, out string shiftToTime, results);
                overTimeFrom = shiftToTime;

                // The full request is loaded for each row, because the split and the depend-on
                // check need its times and permission id.
                var request = _unitOfWork.OverTimeRequestRepo.GetById(emp.OverTimeRequestId.GetValueOrDefault());
                var overTimeRequest = _mapper.Map<OverTimeRequestDto>(request);

                // Type code 11 is the only type split into morning and evening parts, from the
                // attendance start as in the other paths. Every other type uses ActualMinutes alone.
                if (emp.OvertimeTypeCode == 11)
                {
                    CalcOverTimeMorningAndEvening(overTimeRequest, ref overMinutesAttandanceEvenning, ref overMinutesAttandanceMorning, out overMinutesEvenning, out overMinutesMorning, overTimeTo, results.overTimeFrom);
                    emp.ActualMinutesMorning = updateRequestFromFinal || overMinutesAttandanceMorning < overMinutesMorning ? overMinutesAttandanceMorning : overMinutesMorning;
                    emp.ActualMinutesEvening = updateRequestFromFinal || overMinutesAttandanceEvenning < overMinutesEvenning ? overMinutesAttandanceEvenning : overMinutesEvenning;
                }
                string msgOverTimeDependOn = null; string dependOnTimeFrom = string.Empty; string dependOnTimeTo = string.Empty;
                if (emp.DependOn != 0)
                {
                    CheckOverTimeDependOn(overTimeRequest, ref overTimeTo, ref overTimeFrom, ref overMinutes, ref msgOverTimeDependOn, ref dependOnTimeFrom, ref dependOnTimeTo, shiftToTime);
                }

                // ActualMinutes is set for every type, type 11 included. It is the lower of
                // attendance and requested minutes, or the attendance minutes in attendance-only
                // mode.
                emp.ActualMinutes = (updateRequestFromFinal || overMinutes < emp.MinutesCount) ? overMinutes : emp.MinutesCount;

                // This comes after the computed values, so a completed signature's stored minutes
                // take priority over them.
                if (_unitOfWork.OverTimeRequestFinalSignatureRepo.CheckHaveAnySignatureDone(overTimeRequest.OverTimeRequestId.GetValueOrDefault()))
                {
                    var signatureId = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetSignatureCodeDone(overTimeRequest.OverTimeRequestId.GetValueOrDefault());
                    var signature = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetFinalSignatureById(signatureId);
                    emp.ActualMinutes = signature.ActualMinutes;
                    emp.ActualMinutesEvening = signature.ActualMinutesEvening;
                    emp.ActualMinutesMorning = signature.ActualMinutesMorning;
                }



                emp.OverMinutes = overMinutes;
                // The window shown starts at the shift end unless the vacation or permission step
                // changed it.
                emp.OverTimeFromAttandance = overTimeFrom;
                emp.OverTimeToAttandance = overTimeTo;
                emp.ShiftName = ShiftName;
                emp.ShiftFromTime = shiftFromTime;
                emp.ShiftToTime = shiftToTime;
                emp.OvertimeTypeName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ?
                      _unitOfWork.OverTimeTypeRepo.GetById(overTimeRequest.OvertimeTypeCode.GetValueOrDefault()).Arabic_Name : _unitOfWork.OverTimeTypeRepo.GetById(overTimeRequest.OvertimeTypeCode.GetValueOrDefault()).Name;

            }

            return resultModelDto;
        }
    }
}
