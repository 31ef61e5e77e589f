/*
 * Builds the vacation-balance views and the new-request notification for combined vacation
 * requests, using the shared unit of work for employee data, configuration parameters and
 * repository queries. The balance methods convert each request date to Hijri and then compute one
 * figure per vacation collect type (annual, day off, holiday, other), either from the
 * separated-balance helpers or from stored vacation balance rows, depending on configuration.
 * Every balance leaves this code rounded to three decimals. The notification path builds a request
 * DTO, fills a mobile template whose English and Arabic bodies are rendered with Razor against the
 * request fields, and then hands it to the inherited sender.
 */
using AutoMapper;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using DALTATO.Exceptions;
using System;
using System.Collections.Generic;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AttendanceRequests;
using Models.Workflow.AttendanceRequests.Resource;
using static BLL.Workflow.Helper.DateUtilities;
using static BLL.Workflow.Helper.ExtentionMethods;
using BLL.Workflow.Helper;
using WorkFlow.Enums;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    public partial class CombinedVacationRequestAppService : WFCommonRequestFunctions, ICombinedVacationRequestAppService, ILogData, ISendMailData
    {
        #region "CombinedVacationRequest"
        /// <summary>
        /// Returns the four current balances plus hiring date and position; when a request unit is
        /// given and estimates are enabled, it also returns each balance after that request's
        /// detail lines. With no unitNumber, the after values stay 0 and ShowEstimatedBalance is
        /// false. For example, a current annual balance of 21.5 with annual lines of 3 and 2 gives
        /// AnualAfter 16.5, while collect types with no lines report 0.
        /// </summary>
        public EmployeeDetailsAndVacationBalance GetEmployeeDetailsAndVacationBalance(int actionBy, int employeeCode,
            DateTime requestDate, DateTime minFromDate, DateTime maxToDate, double? unitNumber
            )
        {
            var employee = _unitOfWork.EmployeeRepo.GetById(employeeCode);
            var position = _unitOfWork.WfCommenRepo.GetEmployeePosition(employeeCode);
            var requestDateHijri = ConvertDateToHijri(requestDate);
            var minFromDateHijri = ConvertDateToHijri(minFromDate);
            var maxToDateHijri = ConvertDateToHijri(maxToDate);
            // Each current balance comes from a separate helper call per collect type over the
            // same request and range dates, and is rounded to three decimals.
            double anualBalanceCurrent = Math.Round(GetEmployeeVacationBalanceSeperated(employeeCode, requestDate, requestDateHijri, (int)VacationCollectType.Anual, minFromDate, minFromDateHijri, maxToDate, maxToDateHijri), 3);
            double daysOffBalanceCurrent = Math.Round(GetEmployeeVacationBalanceSeperated(employeeCode, requestDate, requestDateHijri, (int)VacationCollectType.DayOff, minFromDate, minFromDateHijri, maxToDate, maxToDateHijri), 3);
            double holidayBalanceCurrent = Math.Round(GetEmployeeVacationBalanceSeperated(employeeCode, requestDate, requestDateHijri, (int)VacationCollectType.Holiday, minFromDate, minFromDateHijri, maxToDate, maxToDateHijri), 3);
            double otherBalanceCurrent = Math.Round(GetEmployeeVacationBalanceSeperated(employeeCode, requestDate, requestDateHijri, (int)VacationCollectType.Other, minFromDate, minFromDateHijri, maxToDate, maxToDateHijri), 3);
            bool showEstimatedBalance = false;
            double? anualBalanceAfter = null;
            double? daysOffBalanceAfter = null;
            double? holidayBalanceAfter = null;
            double? otherBalanceAfter = null;

            // The setting is read before the unit checks so that the final ShowEstimatedBalance
            // flag can combine it with whether any detail line actually produced an estimate.
            var showEstimatedBalanceSetting = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFShowEstimatedBalance)));
            if (unitNumber != null)
            {
                // A user who is the replacement employee on this request unit receives an empty
                // result with default values: no balances, no hiring date and no position.
                bool isReplacementEmployee = _unitOfWork.CombinedVacationsRequestSignatureRepo.CheckIsReplacementEmployee(actionBy, unitNumber.GetValueOrDefault());
                if (isReplacementEmployee)
                {
                    return new EmployeeDetailsAndVacationBalance();
                }
                else
                {
                    if (showEstimatedBalanceSetting)
                    {
                        var vacationDetails = _unitOfWork.CombinedVacationRequestRepo.CombinedVacationsRequestDetails(unitNumber.GetValueOrDefault());
                        foreach (var item in vacationDetails)
                        {
                            // Each detail line's vacation type is mapped to its collect type. A
                            // line whose collect code matches none of the four cases is skipped
                            // and does not turn on the estimate.
                            int vacationCollectCode = _unitOfWork.WfCommenRepo.GetVacationCollectCode(item.VacationTypeId);
                            switch (vacationCollectCode)
                            {
                                case (int)VacationCollectType.Anual:
                                    // The first line of a collect type starts from the current
                                    // balance and each further line subtracts its days, so two
                                    // lines of the same type yield current minus their sum.
                                    anualBalanceAfter = (anualBalanceAfter ?? anualBalanceCurrent) - item.DaysCount;
                                    showEstimatedBalance = true;
                                    break;

                                case (int)VacationCollectType.DayOff:
                                    daysOffBalanceAfter = (daysOffBalanceAfter ?? daysOffBalanceCurrent) - item.DaysCount;
                                    showEstimatedBalance = true;
                                    break;

                                case (int)VacationCollectType.Holiday:
                                    holidayBalanceAfter = (holidayBalanceAfter ?? holidayBalanceCurrent) - item.DaysCount;
                                    showEstimatedBalance = true;
                                    break;
                                case (int)VacationCollectType.Other:
                                    otherBalanceAfter = (otherBalanceAfter ?? otherBalanceCurrent) - item.DaysCount;
                                    showEstimatedBalance = true;
                                    break;
                            }
                        }
                    }
                }
            }
            // Values are rounded again on output. Null after-values become 0, so the caller must
            // use ShowEstimatedBalance to tell a real zero from a missing estimate.
            return new EmployeeDetailsAndVacationBalance
            {
                Anual = Math.Round(anualBalanceCurrent, 3),
                DayOff = Math.Round(daysOffBalanceCurrent, 3),
                Holiday = Math.Round(holidayBalanceCurrent, 3),
                Other = Math.Round(otherBalanceCurrent, 3),
                HiringDate = employee.HiringDate.GetValueOrDefault().ToString("dd/MM/yyyy"),
                HiringDateHijri = " - " + employee.HiringDateHijri,
                Position_ArabicName = position.ArabicName,
                Position_Name = position.Name,
                AnualAfter = Math.Round(anualBalanceAfter ?? 0, 3),
                DayOffAfter = Math.Round(daysOffBalanceAfter ?? 0, 3),
                HolidayAfter = Math.Round(holidayBalanceAfter ?? 0, 3),
                OtherAfter = Math.Round(otherBalanceAfter ?? 0, 3),
                ShowEstimatedBalance = showEstimatedBalance && showEstimatedBalanceSetting
            };
        }

        public int GetVacationDayOffAndHoliday(int employeeId, DateTime fromDate, DateTime toDate)
        {
            // A null count from the repository becomes 0.
            return _unitOfWork.CombinedVacationRequestRepo.GetDayOffandHolidayCount(fromDate, toDate, employeeId).GetValueOrDefault();
        }

        /// <summary>
        /// Returns one balance for the collect type of the given vacation code, along with that
        /// collect code. The WFVacationBalanceSource parameter chooses the calculation; any value
        /// other than the two handled sources leaves the balance at 0.
        /// </summary>
        public EmployeeVacationBalanceByTypeDto GetEmployeeVacationBalanceByType(int employeeCode, DateTime requestDate,
            DateTime minFromDate, DateTime maxToDate, int vacationCode)
        {
            var vacationBalanceSource = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFVacationBalanceSource)));
            // The int code is cast to byte, so only its low byte reaches the lookup.
            var vacationCollectCode = _unitOfWork.WfCommenRepo.GetVacationCollectCode((byte)vacationCode);
            string hijriDate = ConvertDateToHijri(requestDate);
            string minFromDateHijri = ConvertDateToHijri(minFromDate);
            string maxToDateHijri = ConvertDateToHijri(maxToDate);

            double balanceSeparated = 0.0;
            if (vacationBalanceSource == (int)VacationBalanceSource.FromEmpVacationDue)
            {
                balanceSeparated = Math.Round(GetEmployeeVacationDueSeperated(employeeCode, requestDate, hijriDate, vacationCollectCode, minFromDate, minFromDateHijri, maxToDate, maxToDateHijri), 3);
            }
            else if (vacationBalanceSource == (int)VacationBalanceSource.FromVacationBalance)
            {
                var vacationBalanceModels = _unitOfWork.CombinedVacationRequestRepo.GetEmployeeVacationBalances(employeeCode);
                // The month that ends the vacation year is only read for the stored-balance
                // source, because only that calculation takes it.
                int monthOfEndYear = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFMonthOfEndYear)));

                // This calls the overload that works over the loaded balance rows, not the public
                // four-argument method of the same name below.
                balanceSeparated = GetEmployeeVacationBalance(vacationBalanceModels, requestDate, hijriDate, vacationCollectCode, minFromDate, minFromDateHijri, maxToDate, maxToDateHijri, monthOfEndYear);
            }

            // This rounding matters for the stored-balance branch; the other branch is already
            // rounded.
            balanceSeparated = Math.Round(balanceSeparated, 3);

            var balanceByType = new EmployeeVacationBalanceByTypeDto();
            balanceByType.Balance = balanceSeparated;
            balanceByType.VacationCollectCode = vacationCollectCode;

            return balanceByType;
        }

        /// <summary>
        /// Returns all four balances, the totals of balance and pending days, and the employee's
        /// organisational details. It uses the same source selection as the by-type method, so an
        /// unknown source yields zeros. Balance rows and the month that ends the year are loaded
        /// once and reused for all four types.
        /// </summary>
        public EmployeeInfoAndVacationBalanceDto GetEmployeeVacationBalance(int employeeCode, DateTime requestDate,
            DateTime minFromDate, DateTime maxToDate)
        {
            EmployeeInfo employee = this._unitOfWork.EmployeeRepo.GetEmployeeInfo(employeeCode, ApplicationContext.AppConfiguration.CurrentLanguage);
            string hijriDate = ConvertDateToHijri(requestDate);
            string minFromDateHijri = ConvertDateToHijri(minFromDate);
            string maxToDateHijri = ConvertDateToHijri(maxToDate);
            var vacationBalanceSource = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFVacationBalanceSource)));
            double anualBalanceSeparated = 0.0;
            double dayoffBalanceSeparated = 0.0;
            double holidayBalanceSeparated = 0.0;
            double otherBalanceSeparated = 0.0;
            if (vacationBalanceSource == (int)VacationBalanceSource.FromEmpVacationDue)
            {
                anualBalanceSeparated = Math.Round(GetEmployeeVacationDueSeperated(employeeCode, requestDate, hijriDate, (int)VacationCollectType.Anual, minFromDate, minFromDateHijri, maxToDate, maxToDateHijri), 3);
                dayoffBalanceSeparated = Math.Round(GetEmployeeVacationDueSeperated(employeeCode, requestDate, hijriDate, (int)VacationCollectType.DayOff, minFromDate, minFromDateHijri, maxToDate, maxToDateHijri), 3);
                holidayBalanceSeparated = Math.Round(GetEmployeeVacationDueSeperated(employeeCode, requestDate, hijriDate, (int)VacationCollectType.Holiday, minFromDate, minFromDateHijri, maxToDate, maxToDateHijri), 3);
                otherBalanceSeparated = Math.Round(GetEmployeeVacationDueSeperated(employeeCode, requestDate, hijriDate, (int)VacationCollectType.Other, minFromDate, minFromDateHijri, maxToDate, maxToDateHijri), 3);
            }
            else if (vacationBalanceSource == (int)VacationBalanceSource.FromVacationBalance)
            {
                var vacationBalanceModels = _unitOfWork.CombinedVacationRequestRepo.GetEmployeeVacationBalances(employeeCode);
                int monthOfEndYear = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFMonthOfEndYear)));

                anualBalanceSeparated = GetEmployeeVacationBalance(vacationBalanceModels, requestDate, hijriDate, (int)VacationCollectType.Anual, minFromDate, minFromDateHijri, maxToDate, maxToDateHijri, monthOfEndYear);
                dayoffBalanceSeparated = GetEmployeeVacationBalance(vacationBalanceModels, requestDate, hijriDate, (int)VacationCollectType.DayOff, minFromDate, minFromDateHijri, maxToDate, maxToDateHijri, monthOfEndYear);
                holidayBalanceSeparated = GetEmployeeVacationBalance(vacationBalanceModels, requestDate, hijriDate, (int)VacationCollectType.Holiday, minFromDate, minFromDateHijri, maxToDate, maxToDateHijri, monthOfEndYear);
                otherBalanceSeparated = GetEmployeeVacationBalance(vacationBalanceModels, requestDate, hijriDate, (int)VacationCollectType.Other, minFromDate, minFromDateHijri, maxToDate, maxToDateHijri, monthOfEndYear);
            }

            // These flags decide which types count toward the two totals. They do not affect the
            // individual values, which are always filled.
            bool showAnnualBalance = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFShowAnnualBalance)));
            bool showDaysOffBalance = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFShowDayoffBalance)));
            bool showHolidayBalance = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFShowHolidayBalance)));
            bool showOtherBalance = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFVacShowOtherBalance)));

            anualBalanceSeparated = Math.Round(anualBalanceSeparated, 3);
            dayoffBalanceSeparated = Math.Round(dayoffBalanceSeparated, 3);
            holidayBalanceSeparated = Math.Round(holidayBalanceSeparated, 3);
            otherBalanceSeparated = Math.Round(otherBalanceSeparated, 3);

            var employeeVacationBalanceDto = new EmployeeInfoAndVacationBalanceDto();
            employeeVacationBalanceDto.Annual = anualBalanceSeparated;
            employeeVacationBalanceDto.DayOff = dayoffBalanceSeparated;
            employeeVacationBalanceDto.Holiday = holidayBalanceSeparated;
            employeeVacationBalanceDto.Other = otherBalanceSeparated;
            // Only the enabled types are added. For example, annual 10, day off 2, holiday 1 and
            // other 0.5 with only the annual and holiday flags set gives a total of 11.
            employeeVacationBalanceDto.TotalVacationsBalance = (showAnnualBalance ? anualBalanceSeparated : 0) + (showDaysOffBalance ? dayoffBalanceSeparated : 0) + (showHolidayBalance ? holidayBalanceSeparated : 0) + (showOtherBalance ? otherBalanceSeparated : 0);

            // Pending amounts are fetched per collect type and summed under the same flags as the
            // balances, so the two totals cover the same types.
            employeeVacationBalanceDto.PendingAnnual = _unitOfWork.CombinedVacationRequestRepo.GetPendingVacationRequest(employeeCode, (byte)VacationCollectType.Anual);
            employeeVacationBalanceDto.PendingDayOff = _unitOfWork.CombinedVacationRequestRepo.GetPendingVacationRequest(employeeCode, (byte)VacationCollectType.DayOff);
            employeeVacationBalanceDto.PendingHoliday = _unitOfWork.CombinedVacationRequestRepo.GetPendingVacationRequest(employeeCode, (byte)VacationCollectType.Holiday);
            employeeVacationBalanceDto.PendingOther = _unitOfWork.CombinedVacationRequestRepo.GetPendingVacationRequest(employeeCode, (byte)VacationCollectType.Other);
            employeeVacationBalanceDto.TotalPendingVacationsBalance = (showAnnualBalance ? employeeVacationBalanceDto.PendingAnnual : 0) + (showDaysOffBalance ? employeeVacationBalanceDto.PendingDayOff : 0) + (showHolidayBalance ? employeeVacationBalanceDto.PendingHoliday : 0) + (showOtherBalance ? employeeVacationBalanceDto.PendingOther : 0);

            // When no employee info is found, the balances are still returned and the descriptive
            // fields are left unset.
            if (employee != null)
            {
                employeeVacationBalanceDto.PositionName = employee.PositionName;
                // Position follows the current language, while PositionName always carries the
                // non-Arabic name.
                employeeVacationBalanceDto.Position = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ? employee.PositionNameAr : employee.PositionName;
                employeeVacationBalanceDto.LocationName = employee.LocationName;
                employeeVacationBalanceDto.DivisionName = employee.DivisionName;
                employeeVacationBalanceDto.DepartmentName = employee.DepartmentName;
                employeeVacationBalanceDto.SectionName = employee.SectionName;
                // The null-conditional leaves HiringDateString null when there is no hiring date,
                // unlike the 01/01/0001 output above.
                employeeVacationBalanceDto.HiringDateString = employee.HiringDate?.ToString("dd/MM/yyyy");
                employeeVacationBalanceDto.HiringDateHijri = employee.HiringDateHijri;
            }

            return employeeVacationBalanceDto;
        }

        /// <summary>
        /// Walks every calendar day from FromDate to ToDate of each detail line. It throws a
        /// CustomException naming the first day on which the employee has any recorded from or to
        /// time. Otherwise it returns false, so it never returns true, and a line whose FromDate is
        /// after its ToDate checks no days.
        /// </summary>
        public bool CheckEmpHaveFingerprint(CombinedVacationRequestDto vacationRequest)
        {
            // The period-start parameter is read once and passed to every per-day work-time
            // lookup.
            int startPeriod = Convert.ToInt32(this._unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFStartPeriodTransaction)));
            foreach (var item in vacationRequest.CombinedVacationsRequestDetails)
            {
                for (DateTime date = item.FromDate; date <= item.ToDate; date = date.AddDays(1))
                {
                    _unitOfWork.EmployeeRepo.GetEmployeeWorkMinutes(vacationRequest.EmployeeId, date, startPeriod, out string fromTime, out string toTime);
                    // A single recorded time on either side is enough to reject the request.
                    if (!string.IsNullOrEmpty(fromTime) || !string.IsNullOrEmpty(toTime))
                    {
                        throw new CustomException(string.Format(CombinedVacationRequestRes.MsgEmpHaveFingerprintOnDate, date.ToString("yyyy-MM-dd")));
                    }
                }
            }
            return false;
        }

        public byte GetVacationCollectCode(byte vacationCode)
        {
            // Delegates directly to the vacation type repository.
            return _unitOfWork.VacationTypeRepo.GetVacationCollectCode(vacationCode);
        }

        /// <summary>
        /// Reports whether the vacation type has a monthly day limit and, if it does, the start and
        /// end of the period that the configured start-period value gives for the from date.
        /// Without a limit, both dates stay at default(DateTime) and the flag is false.
        /// </summary>
        public CombinedVacationMaxDaysPerMonthDto GetVacationToDateIfHaveMaxDaysPerMonth(byte vacationTypeId, string fromDateStr)
        {
            // The string is parsed with the current culture and throws FormatException if it
            // cannot be read as a date.
            DateTime fromDate = Convert.ToDateTime(fromDateStr);
            var startPeriod = Convert.ToInt32(this._unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFStartPeriodTransaction)));
            var maxDaysPerMonth = this._unitOfWork.VacationTypeRepo.GetMaxDaysPerMonth(vacationTypeId);

            bool haveMaxDaysPerMonth = false;
            DateTime monthEndDate = new DateTime();
            DateTime monthStartDate = new DateTime();

            if (maxDaysPerMonth != null)
            {
                haveMaxDaysPerMonth = true;
                // The start date is returned and the end date comes back through the out
                // parameter.
                monthStartDate = GetFromToDateByPeriod(fromDate, startPeriod, out monthEndDate);
            }

            return new CombinedVacationMaxDaysPerMonthDto
            {
                HaveMaxDaysPerMonth = haveMaxDaysPerMonth,
                MonthStartDate = monthStartDate,
                MonthEndDate = monthEndDate
            };
        }

        /// <summary>
        /// Sends the new-request notification for a combined vacation request in Running status. It
        /// looks up the signature id to attach, builds the payload with the given recipients and
        /// users, and then renders and sends it.
        /// </summary>
        public void SendNotification(CombinedVacationRequestDto combinedVacationRequestDto, List<EmployeeDto> lstMailAddresses, List<int> userIdz)
        {
            // A request without an id is looked up, and sent, as id 0.
            long currentSignatureId = this._unitOfWork.PermissionRequestSignatureRepo.
                GetSignatureIdForNotificationFirstSign(combinedVacationRequestDto.VacationRequestId.GetValueOrDefault());

            FirebaseNotificationCommenDto firebaseNotification = new FirebaseNotificationCommenDto
            {
                UserIdz = userIdz,
                RequestType = (int)EnumRequestType.Combined_Vacations,
                MailingList = lstMailAddresses,
                NotificationTemplateCode = (int)EnumNotificationType.EmployeeRequest,
                FirebaseRequestDataDto = new FirebaseRequestDataDto
                {
                    RequestId = combinedVacationRequestDto.VacationRequestId.GetValueOrDefault(),
                    SignatureId = currentSignatureId,
                    RequestType = (byte)EnumRequestType.Combined_Vacations,
                    RequestStatus = (byte)EnumRequestStatus.Running
                }
            };

            SendFirebaseNotification(combinedVacationRequestDto, firebaseNotification);
        }
        #region "Notification"

        /// <summary>
        /// Fills the template before calling the inherited one-argument sender, which receives a
        /// payload whose MobileNotificationTemplate is already set.
        /// </summary>
        private void SendFirebaseNotification(CombinedVacationRequestDto requestDto,
            FirebaseNotificationCommenDto firebaseNotification)
        {
            firebaseNotification.MobileNotificationTemplate = GetNotificationTemplateForRequest(requestDto,
                firebaseNotification);
            SendFirebaseNotification(firebaseNotification);
        }

        /// <summary>
        /// Loads the template for the notification type and request type, maps it to a DTO, and
        /// renders both bodies with Razor against the request's template fields. The signatory is
        /// resolved from the user who added the request.
        /// </summary>
        private MobileNotificationTemplateDto GetNotificationTemplateForRequest(CombinedVacationRequestDto requestDto,
            FirebaseNotificationCommenDto firebaseNotification)
        {
            this._unitOfWork.EmployeeRepo.GetEmployeeType(0, (int)UserTypes.PersonnelSupervisor, firebaseNotification.CurrentUserCode);
            var securityUser = this._unitOfWork.SecurityUserRepo.GetById(requestDto.AddBy);
            // A user without an employee code is looked up as employee 0. If that lookup yields no
            // employee, the template falls back to the security user's own names.
            var signatoryEmployee = this._unitOfWork.EmployeeRepo.GetById(securityUser.EmployeeCode.GetValueOrDefault());

            EmployeeInfo employee = this._unitOfWork.EmployeeRepo.GetEmployeeInfo(requestDto.EmployeeId, ApplicationContext.AppConfiguration.CurrentLanguage);
            var entityNotificationTemplate = this._unitOfWork.WfCommenRepo.
                    GetTemplateByNotificationTypeForRequest(firebaseNotification.NotificationTemplateCode, firebaseNotification.RequestType);

            MobileNotificationTemplateDto notificationTemplateForRequest = _mapper.Map<MobileNotificationTemplateDto>(entityNotificationTemplate);

            var requestTypeEntity = this._unitOfWork.WfCommenRepo.GetRequestType((byte)EnumRequestType.Combined_Vacations);
            var requestType = _mapper.Map<WfRequestTypeDto>(requestTypeEntity);

            // The signature link is built from the mapped request type and the request's unit
            // number before the fields are assembled.
            CombinedVacationsRequestFields templateFields = GetTemplateFields(GetSignatureLink(requestType, requestDto.UnitNumber), requestDto, firebaseNotification.MailingList,
                employee, securityUser, signatoryEmployee);

            // The English and Arabic bodies are rendered separately with the same fields, so both
            // languages show the same values.
            notificationTemplateForRequest.Body = notificationTemplateForRequest.Body.RazorParse(templateFields);
            notificationTemplateForRequest.Arabic_Body = notificationTemplateForRequest.Arabic_Body.RazorParse(templateFields);

            return notificationTemplateForRequest;
        }

        /// <summary>
        /// Maps request and employee data to the placeholder fields used by the notification
        /// templates. FromDate and ToDate must have values, because they are read with .Value.
        /// </summary>
        private static CombinedVacationsRequestFields GetTemplateFields(string signatureLink, CombinedVacationRequestDto vacationRequest, List<EmployeeDto> lstMailAddresses, EmployeeInfo employee, SecurityUser securityUser, Employee currentEmployee)
        {
            string receiverUserNameAr = string.Empty;
            string receiverUserNameEn = string.Empty;

            // With more than one recipient, the receiver name is a fixed collective word in each
            // language. With exactly one, it is that recipient's names. With none, it stays empty.
            if (lstMailAddresses.Count > 1)
            {
                receiverUserNameAr = "جميعاً";
                receiverUserNameEn = "All";
            }
            else if (lstMailAddresses.Count == 1)
            {
                receiverUserNameAr = lstMailAddresses[0].Arabic_Name;
                receiverUserNameEn = lstMailAddresses[0].English_Name;
            }

            CombinedVacationsRequestFields TemplateFields = new CombinedVacationsRequestFields();
            TemplateFields.EmployeeName = employee.English_Name;
            TemplateFields.EmployeeNameAr = employee.Arabic_Name;
            TemplateFields.DepartmentName = employee.DepartmentName;
            TemplateFields.DepartmentNameAr = employee.DepartmentNameAr;
            TemplateFields.SectionName = employee.SectionName;
            TemplateFields.SectionNameAr = employee.SectionNameAr;
            // Dates are formatted as yyyy-MM-dd, independent of the culture's date order.
            TemplateFields.RequestDate = vacationRequest.AddDate.ToString("yyyy-MM-dd");
            TemplateFields.FromDate = vacationRequest.FromDate.Value.ToString("yyyy-MM-dd");
            TemplateFields.ToDate = vacationRequest.ToDate.Value.ToString("yyyy-MM-dd");
            TemplateFields.DaysCount = vacationRequest.DaysCount.ToString();
            TemplateFields.VacationTypeName = vacationRequest.VacationTypeName;
            TemplateFields.VacationTypeNameAr = vacationRequest.VacationTypeNameAr;
            TemplateFields.PositionName = employee.PositionName;
            TemplateFields.PositionNameAr = employee.PositionNameAr;
            TemplateFields.EmployeeCode = employee.EmployeeCode.ToString();
            // The signatory is the employee linked to the adding user when one was found, and
            // otherwise the security user.
            TemplateFields.SignatoryName = currentEmployee != null ? currentEmployee.Name : securityUser.Name;
            TemplateFields.SignatoryNameAr = currentEmployee != null ? currentEmployee.ArabicName : securityUser.Arabic_Name;
            TemplateFields.ReceiverUserNameAr = receiverUserNameAr;
            TemplateFields.ReceiverUserNameEn = receiverUserNameEn;
            TemplateFields.SignatureLink = signatureLink;
            return TemplateFields;
        }
        #endregion
        #endregion
    }
}
