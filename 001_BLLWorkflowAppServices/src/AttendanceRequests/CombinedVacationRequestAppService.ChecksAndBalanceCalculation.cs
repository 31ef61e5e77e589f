/*
 * Validates the per-type rules of a combined vacation request's detail lines and works out an
 * employee's vacation balance from the configured source. CheckCombindVacationDetailsValidation
 * loads the vacation type for one detail and runs the yearly-maximum, hiring-tenure, gender,
 * repeat and days-at-a-time checks in that order, throwing a CustomException at the first failure.
 * The balance path runs GetEmployeeVacationBalanceSeperated, GetcBalanceCalcPeriod,
 * GetCalcVacationMonthYear and then GetBalanceByVacationDue, handing year, month, day count and
 * balance date along through ref parameters. The commit helpers map the DTO to a VacationRequest
 * entity and persist it through the unit of work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AttendanceRequests;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.AttendanceRequests.Resource;
using DAL.Workflow;
using System.Linq.Expressions;
using Models.Workflow.Enums;
using BLL.Workflow.Helper;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.BasicData;
using Logging;
using Models.Workflow.Resource;
using DALTATO.Exceptions;
using DAL.Workflow.Entities.AttendanceRequests;
using Models.Workflow;
using SharedKernel.Global;
using Models.Workflow.AttendanceRequests;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    public partial class CombinedVacationRequestAppService : WFCommonRequestFunctions,
        ICombinedVacationRequestAppService, ILogData, ISendMailData
    {
        #region Check Validation

        /// <summary>
        /// Checks one detail line against the limits stored on its vacation type. A limit that is
        /// null, or zero where the code tests for greater than zero, is skipped. The first failing
        /// check throws, so later checks never run for that detail. Every message ends with the
        /// employee label and the request's EmployeeId, which tells the user which employee's line
        /// failed.
        /// </summary>
        private void CheckCombindVacationDetailsValidation(CombinedVacationRequestDto vacationRequest, CombinedVacationsRequestDetailDto item)
        {
            string msg = null;
            // The type is looked up once and then drives every check below, so a change in the
            // type's settings takes effect on the next validation.
            var vacationType = _unitOfWork.WfCommenRepo.GetVacationTypeById(item.VacationTypeId);

            // CheckVacationCountMoreMaxDaysPerYear also overwrites vacationRequest.FromDate and
            // ToDate with the yearly window it computes. Any code after this point sees those
            // values on the request.
            if (vacationType.MaximumDaysConsumedPerYear != null && CheckVacationCountMoreMaxDaysPerYear(vacationType, vacationRequest, item))
            {
                // The type's display name follows the current UI language: the Arabic name for
                // Arabic, the Name field otherwise.
                var vacationTypeName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ? vacationType.Arabic_Name : vacationType.Name;
                msg = string.Format(CombinedVacationRequestRes.MsgVacationCountMoreMaxDaysPerYear, vacationTypeName);
                throw new CustomException(msg + "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + vacationRequest.EmployeeId + ")");
            }

            // The tenure check applies only when GetVacationForCheckRepeat returns no earlier
            // vacation of this code for the employee. An employee who has already had this type
            // once is not checked for tenure again.
            if (vacationType.HiringFromMonths != null && vacationType.HiringFromMonths > 0 && _unitOfWork.CombinedVacationRequestRepo.GetVacationForCheckRepeat(vacationRequest.VacationRequestId, vacationType.VacationCode, vacationRequest.EmployeeId).Count() == 0)
            {
                // This fails when the hiring date is unknown or when fewer than HiringFromMonths
                // months lie between the hiring date and the detail's start.
                if (!CheckEmployeeHiringFromMonths(vacationType.HiringFromMonths.GetValueOrDefault(), vacationRequest.EmployeeId, item.FromDate))
                {
                    msg = string.Format(CombinedVacationRequestRes.MsgHiringFromMonthsNotValid, vacationType.HiringFromMonths);
                    throw new CustomException(msg + "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + vacationRequest.EmployeeId + ")");
                }
            }

            //validate genderType to specific vacationType
            if (vacationType.GenderTypeCode != null && vacationType.GenderTypeCode > 0)
            {
                if (!_wfCommonAppService.CheckEmployeeGenderType((int)vacationType.GenderTypeCode, vacationRequest.EmployeeId))
                {
                    // A GenderTypeCode of 1 shows the male label in the message, and any other
                    // positive code shows the female label.
                    msg = string.Format(CombinedVacationRequestRes.MsgVacationForGenderType,
                        vacationType.GenderTypeCode == 1 ? WorkflowCommonRes.Male : WorkflowCommonRes.Female);
                    throw new CustomException(msg + "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + vacationRequest.EmployeeId + ")");
                }
            }

            //check vacation Type Repeat to specific employee
            if (vacationType.RepeatVacationTypeCode != null && vacationType.RepeatVacationTypeCode > 0)
            {
                // CheckEmployeeRepeatVacation returns true when the rule is already used up. Codes
                // 1, 2 and 3 each pick their own message: yearly (with RepeatVacationYearlyCount,
                // shown as 1 when that is null), one time, and two times.
                if (CheckEmployeeRepeatVacation(vacationType, vacationRequest, vacationType.VacationCode, item.FromDate))
                {
                    if (vacationType.RepeatVacationTypeCode == 1)
                        msg = string.Format(CombinedVacationRequestRes.MsgRepeatVacationTypeNotValid, vacationType.RepeatVacationYearlyCount ?? 1, WorkflowCommonRes.MsgYearly);
                    else if (vacationType.RepeatVacationTypeCode == 2)
                        msg = string.Format(CombinedVacationRequestRes.MsgRepeatVacationTypeNotValid, WorkflowCommonRes.MsgOneTime);
                    else if (vacationType.RepeatVacationTypeCode == 3)
                        msg = string.Format(CombinedVacationRequestRes.MsgRepeatVacationTypeNotValid, WorkflowCommonRes.MsgTwoTime);

                    throw new CustomException(msg + "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + vacationRequest.EmployeeId + ")");
                }
            }

            //validate TheMaximumNumberOfDaysAtATime for specific vacationType
            if (vacationType.TheMaximumNumberOfDaysAtATime != null && vacationType.TheMaximumNumberOfDaysAtATime > 0)
            {
                // DaysCount is the length of this one detail. Example: with a limit of 15, a
                // 16-day detail throws here while a 15-day detail passes.
                if (item.DaysCount > vacationType.TheMaximumNumberOfDaysAtATime)
                {
                    msg = string.Format(CombinedVacationRequestRes.MsgMaximumNumberOfDaysNotValid, vacationType.TheMaximumNumberOfDaysAtATime);
                    throw new CustomException(msg + "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + vacationRequest.EmployeeId + ")");
                }
            }
        }

        /// <summary>
        /// Checks only how far ahead the detail's start date lies. Both dates are cut to midnight,
        /// so the difference is a whole number of days.
        /// </summary>
        private void CheckRequestDateValidationByRequestType(CombinedVacationsRequestDetailDto item)
        {
            DateTime fromDate = item.FromDate.Date;
            DateTime today = DateTime.Now.Date;
            var daysBefore = 11;

            var vacationType = _unitOfWork.WfCommenRepo.GetVacationTypeById(item.VacationTypeId);
            // When the type sets MustRequestBeforeDays, only that rule applies. Example: with 7, a
            // start 5 days from today throws because 7 > 5, while a start 7 days from today
            // passes. Otherwise the repository rule RequestDateIsValid decides, called with the
            // fixed daysBefore value of 11.
            if (vacationType.MustRequestBeforeDays != null && vacationType.MustRequestBeforeDays > 0)
            {
                if (vacationType.MustRequestBeforeDays > (fromDate - today).TotalDays)
                {
                    throw new CustomException(string.Format(CombinedVacationRequestRes.MsgVacationDateShouldBeBeforDays, vacationType.MustRequestBeforeDays));
                }
            }
            else if (!_unitOfWork.WfCommenRepo.RequestDateIsValid(fromDate, today, daysBefore, item.VacationTypeId))
            {
                throw new CustomException(ValidationMessageRes.MsgRequestDateNotValid);
            }
        }

        /// <summary>
        /// Returns true when this detail's days would push the employee past the type's
        /// MaximumDaysConsumedPerYear inside the yearly window that holds the detail's start. The
        /// window starts on the configured start day in December of the year before, or on 1
        /// January when that day is 1. The method writes the window into model.FromDate and ToDate
        /// as a side effect.
        /// </summary>
        public bool CheckVacationCountMoreMaxDaysPerYear(VacationType vacationType, CombinedVacationRequestDto model, CombinedVacationsRequestDetailDto item)
        {
            int vacationMaxDays = (int)vacationType.MaximumDaysConsumedPerYear.GetValueOrDefault();

            DateTime where_FromDate;
            DateTime where_ToDate;
            // This is the configured day of the month on which a yearly period starts. For the
            // December branches it must be a valid December day, or the DateTime constructors
            // below throw.
            var vacationStartingPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFStartPeriodTransaction)));
            DateTime itemDate = item.FromDate;
            byte itemDaycount = item.DaysCount;

            int where_YearFromDate;
            int where_MonthFromDate;
            int where_DayFromDate;
            int where_YearToDate;
            int where_MonthToDate;
            int where_DayToDate;
            // Example with start day 21 and a detail in month 5 of year Y: the window runs from 21
            // December of Y-1 to 20 December of Y. A detail on 25 December of Y falls in the next
            // branch and gives 21 December of Y to 20 December of Y+1.
            if (vacationStartingPeriod != 1 && itemDate.Month != 12)
            {
                where_YearFromDate = itemDate.Year - 1;
                where_MonthFromDate = 12;
                where_DayFromDate = vacationStartingPeriod;
                where_YearToDate = itemDate.Year;
                where_MonthToDate = 12;
                where_DayToDate = vacationStartingPeriod - 1;

            } // كانت هناك فترة من قبل
            else if (vacationStartingPeriod != 1 && itemDate.Month == 12 && itemDate.Day >= vacationStartingPeriod)
            {
                where_YearFromDate = itemDate.Year;
                where_MonthFromDate = 12;
                where_DayFromDate = vacationStartingPeriod;
                where_YearToDate = itemDate.Year + 1;
                where_MonthToDate = 12;
                where_DayToDate = vacationStartingPeriod - 1;

            }
            else if (vacationStartingPeriod != 1 && itemDate.Month == 12 && itemDate.Day < vacationStartingPeriod)
            {
                where_YearFromDate = itemDate.Year - 1;
                where_MonthFromDate = 12;
                where_DayFromDate = vacationStartingPeriod;
                where_YearToDate = itemDate.Year;
                where_MonthToDate = 12;
                where_DayToDate = vacationStartingPeriod - 1;
            }
            else
            {
                // A start day of 1 means calendar years, from 1 January to 31 December of the
                // detail's year.
                where_YearFromDate = itemDate.Year;
                where_MonthFromDate = 1;
                where_DayFromDate = vacationStartingPeriod;
                where_YearToDate = itemDate.Year;
                where_MonthToDate = 12;
                where_DayToDate = 31;
            }

            where_FromDate = new DateTime(where_YearFromDate, where_MonthFromDate, where_DayFromDate);
            where_ToDate = new DateTime(where_YearToDate, where_MonthToDate, where_DayToDate);

            model.FromDate = where_FromDate;
            model.ToDate = where_ToDate;

            byte vacationCollectCode = Convert.ToByte(vacationType.VacationCode);
            //to exclude stoped same type
            var balance = _unitOfWork.CombinedVacationRequestRepo.GetLeaveTransactionByEmpCodeAndVacationCode(model.EmployeeId, vacationCollectCode, model.FromDate.GetValueOrDefault(), model.ToDate.GetValueOrDefault()) + itemDaycount;
            if (balance > vacationMaxDays)
            {
                return true;
            }
            //to exclude stoped same type
            var currentResult = _unitOfWork.CombinedVacationRequestRepo.GetVacationResult(model.EmployeeId, model.VacationRequestId, vacationCollectCode, model.FromDate.GetValueOrDefault(), model.ToDate.GetValueOrDefault()) + itemDaycount;
            return currentResult > vacationMaxDays;
        }

        /// <summary>
        /// True only when a hiring date exists and GetMonthsBetween from that date to fromDate is
        /// at least hiringFromMonths. A missing hiring date counts as not eligible.
        /// </summary>
        public bool CheckEmployeeHiringFromMonths(double hiringFromMonths, int employeeId, DateTime fromDate)
        {
            var employeeHiringDate = _unitOfWork.EmployeeRepo.GetEmployeeHiringDate(employeeId);
            if (employeeHiringDate != null && _wfCommonAppService.GetMonthsBetween(employeeHiringDate.GetValueOrDefault(), fromDate) >= hiringFromMonths)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when the type's repeat rule forbids another vacation of this code. Only the
        /// first record from GetVacationForCheckRepeat is compared by date, so the result depends
        /// on the order in which the repository returns them. When there is no earlier record, the
        /// method always returns false.
        /// </summary>
        public bool CheckEmployeeRepeatVacation(VacationType vacationType, CombinedVacationRequestDto model, int vacationCode, DateTime fromDate)
        {
            var entityData = _unitOfWork.CombinedVacationRequestRepo.GetVacationForCheckRepeat(model.VacationRequestId, vacationCode, model.EmployeeId);
            var employeeVac = entityData.FirstOrDefault();

            if (employeeVac == null)
            {
                return false;
            }

            if (vacationType.RepeatVacationTypeCode == 1)
            {
                var RepeatVacationYearlyCount = vacationType.RepeatVacationYearlyCount.GetValueOrDefault();

                // Code 1 with a yearly count of 0 (or null) allows one per calendar year: it is
                // blocked when the earlier record starts in the same year as the new one.
                if (employeeVac.FromDate.Year == fromDate.Year && RepeatVacationYearlyCount == 0)
                {
                    return true;
                }

                // With a count N > 0 and CalcVacationYearlyFromTypeCode 1, the new start must be
                // at least N years after the earlier start. Example: N = 2 and an earlier start in
                // month 3 of year Y block any start before month 3 of Y+2.
                if (RepeatVacationYearlyCount > 0 && vacationType.CalcVacationYearlyFromTypeCode == 1)
                {
                    if (employeeVac.FromDate.AddYears(RepeatVacationYearlyCount) > fromDate)
                    {
                        return true;
                    }
                }
            }
            else
            {
                // Code 2 allows one vacation of this type in total, so any earlier record blocks
                // the new one. Code 3 allows two, so it blocks only from the second record on.
                if (employeeVac != null && vacationType.RepeatVacationTypeCode == 2)
                {
                    return true;
                }

                if (entityData.Count() >= 2 && vacationType.RepeatVacationTypeCode == 3)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Decides whether a request may go beyond the current balance. The request passes when
        /// VacVacationAboveBalance is the exact string "true" and the days asked for are no more
        /// than the balance plus the extra allowance set for the type.
        /// </summary>
        public bool CanTakeVacationAboveBalance(double vacationDaysCount, double balance, int vacationType)
        {
            var configParamsList = _unitOfWork.WfCommenRepo.GetConfigParameterByConfigCategory((int)ConfigParametersCategory.VacationParameters);

            // Single throws when a key is missing from the vacation parameter category or appears
            // more than once, so these keys must be unique there.
            if (configParamsList.Single(p => p.ConfigKey == "VacVacationAboveBalance").ConfigValue == "true")
            {
                // For a type other than Annual, Dayoff or Holiday this empty parameter stays in
                // place, and its value converts to 0 when it is null. The rule then becomes days
                // <= balance.
                ConfigParameter vacationConfig = new ConfigParameter();
                if (vacationType == (int)EmployeeVacationTypes.Annual)
                {
                    vacationConfig = configParamsList.Single(p => p.ConfigKey == "VacAboveAnnualBalanceDaysCount");
                }
                else if (vacationType == (int)EmployeeVacationTypes.Dayoff)
                {
                    vacationConfig = configParamsList.Single(p => p.ConfigKey == "VacAboveDayoffBalanceDaysCount");
                }
                else if (vacationType == (int)EmployeeVacationTypes.Holiday)
                {
                    vacationConfig = configParamsList.Single(p => p.ConfigKey == "VacAboveHolidayBalanceDaysCount");
                }

                // Example: an allowance of 5 and a balance of 10 accept up to 15 days, so 14
                // passes and 16 fails.
                return vacationDaysCount <= Convert.ToDouble(vacationConfig.ConfigValue) + balance;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Compares the Period of every detail with the Period of the first one.
        /// </summary>
        public bool CheckDifferentMonth(CombinedVacationRequestDto model)
        {
            var monthList = model.CombinedVacationsRequestDetails.Select(p => p.Period).ToList();
            var firstVal = monthList.FirstOrDefault();

            // True when any period differs from the first one; an empty list has none.
            return monthList.Any(x => x != firstVal);
        }

        #endregion Check Validation

        #region Commit

        /// <summary>
        /// Maps and adds the request, then commits. The generated VacationRequestId is read from
        /// the entity after the commit.
        /// </summary>
        private long AddCommit(CombinedVacationRequestDto model)
        {
            var entity = _mapper.Map<CombinedVacationRequestDto, VacationRequest>(model);
            _unitOfWork.CombinedVacationRequestRepo.Add(entity);
            _unitOfWork.Commit();
            return entity.VacationRequestId;
        }

        /// <summary>
        /// Unlike AddCommit, this returns the audit rows from CommitTransaction and copies the new
        /// id back into the model, so later steps can use model.VacationRequestId.
        /// </summary>
        private List<AuditDataModel> Add(CombinedVacationRequestDto model)
        {
            var entity = _mapper.Map<CombinedVacationRequestDto, VacationRequest>(model);
            _unitOfWork.CombinedVacationRequestRepo.Add(entity);
            var auditList = _unitOfWork.CommitTransaction();
            model.VacationRequestId = entity.VacationRequestId;
            return auditList;
        }

        /// <summary>
        /// The whole request is mapped from the DTO and passed to Edit, so the DTO must carry the
        /// key of the request being updated.
        /// </summary>
        private List<AuditDataModel> Edit(CombinedVacationRequestDto model)
        {
            var entity = _mapper.Map<CombinedVacationRequestDto, VacationRequest>(model);
            _unitOfWork.CombinedVacationRequestRepo.Edit(entity);
            return _unitOfWork.CommitTransaction();
        }

        /// <summary>
        /// Builds a fresh entity from the model and hands it to SaveVacationRequestSignatures. Only
        /// the list of employees to notify is returned; the notified signature ids are dropped.
        /// </summary>
        private async Task<List<EmployeeDto>> SaveSignatures(CombinedVacationRequestDto model, bool isAdd)
        {
            var entity = _mapper.Map<CombinedVacationRequestDto, VacationRequest>(model);
            List<EmployeeDto> notifyToEmployeeDto = null;
            List<int> vacRequestSignNotifiedIds;
            SaveVacationRequestSignatures(entity, isAdd, out notifyToEmployeeDto, out vacRequestSignNotifiedIds);
            return notifyToEmployeeDto;
        }

        /// <summary>
        /// Works the same way as SaveSignatures but calls the replacement-employee overload, which
        /// takes the mapped entity.
        /// </summary>
        private async Task<List<EmployeeDto>> SaveReplacementEmployee(CombinedVacationRequestDto model, bool isAdd)
        {
            var entity = _mapper.Map<CombinedVacationRequestDto, VacationRequest>(model);
            List<EmployeeDto> notifyToEmployeeDto = null;
            List<int> vacRequestSignNotifiedIds;
            SaveReplacementEmployee(entity, isAdd, out notifyToEmployeeDto, out vacRequestSignNotifiedIds);
            return notifyToEmployeeDto;
        }

        #endregion Commit

        #region Functions

        /// <summary>
        /// Returns the employee's balance for one vacation collect code. Year and month start from
        /// the request date, read in Hijri or Gregorian according to the app setting.
        /// GetCalcVacationMonthYear may then replace them based on the type's calculation period. A
        /// balance source that matches neither VacationDue nor VacationBalance leaves the result at
        /// 0.
        /// </summary>
        public double GetEmployeeVacationBalanceSeperated(int employeeCode, DateTime requestDate, string requestDateHijri, int vacationCollectCode,
            DateTime vacationDateFrom, string vacationDateFromHijri, DateTime vacationDateTo, string vacationDateToHijri)
        {
            var reqYear = 0;
            var reqMonth = 0;
            DateUtilities.GetYearMonthFromDate(ApplicationContext.AppConfiguration.IsHijri, requestDate, requestDateHijri, out reqYear, out reqMonth);

            var days = 0;
            var balanceDate = new DateTime();
            // These starting values pass into GetCalcVacationMonthYear by ref. A period code that
            // no case handles leaves currentMonth at 1 and days at 0.
            var currentMonth = 1;
            var fourthVacYesNoEmp = 0;
            GetCalcVacationMonthYear(vacationDateFrom, vacationDateFromHijri, vacationDateTo, vacationDateToHijri, GetcBalanceCalcPeriod(vacationCollectCode), ref reqYear, ref reqMonth, ref days, ref balanceDate, ref currentMonth);

            double balance = 0;
            int VacBalanceSource = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFVacationBalanceSource)));

            if (VacBalanceSource == (int)VcoationDueOrVacationBalance.VacationDue)
            {
                balance = GetBalanceByVacationDue(reqYear, employeeCode, vacationCollectCode, currentMonth, days, balanceDate);
            }
            if (VacBalanceSource == (int)VcoationDueOrVacationBalance.VacationBalance)
            {
                // fourthVacYesNoEmp is always passed as 0 here.
                balance = GetBalanceByVacationBalance(reqYear, employeeCode, vacationCollectCode, fourthVacYesNoEmp, days, balanceDate);
            }
            return balance;
        }

        /// <summary>
        /// Turns the configured calculation period into the month index and the leftover day count
        /// used to prorate the balance. The Beginning and End groups reset year and month from the
        /// vacation's start or end date. The other groups keep the caller's year and month and only
        /// set currentMonth.
        /// </summary>
        public void GetCalcVacationMonthYear(DateTime vacationDateFrom, string vacationDateFromHijri, DateTime vacationDateTo, string vacationDateToHijri,
            int vacBalanceCalcPeriod, ref int year, ref int month, ref int days, ref DateTime balanceDate, ref int currentMonth)
        {
            var displayVacationsBalanceDependsOnStartEndPeriod = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WfDisplayVacationsBalanceDependsOnStartEndPeriod)));

            switch (vacBalanceCalcPeriod)
            {
                // Beginning Period
                case (int)EmployeeVacationBalanceCalcPeriod.BeginningPeriod:
                case (int)EmployeeVacationBalanceCalcPeriod.BeginningPeriod_FromCalender:
                case (int)EmployeeVacationBalanceCalcPeriod.BeginningPeriod_FromBalance:
                case (int)EmployeeVacationBalanceCalcPeriod.BeginningPeriod_FromBalance_Fourth:
                    BLL.Workflow.Helper.DateUtilities.GetYearMonthFromDate(ApplicationContext.AppConfiguration.IsHijri, vacationDateFrom, vacationDateFromHijri,
                        out year, out month);
                    // currentMonth counts the whole months before the start date, and days counts
                    // the elapsed days of the start month before that date. Example: a start on
                    // day 15 of month 4 gives currentMonth 3 and days 14.
                    currentMonth = month - 1;
                    days = vacationDateFrom.Day - 1;
                    balanceDate = vacationDateFrom;
                    if (displayVacationsBalanceDependsOnStartEndPeriod)
                    {
                        // With the start/end-period setting on, days is counted from the
                        // configured period start day instead of from the first of the month. A
                        // default date is left alone.
                        if (balanceDate != default(DateTime))
                            days = GetDayesCountDependsOnStartPeriod(balanceDate);
                    }
                    break;

                // End Period
                case (int)EmployeeVacationBalanceCalcPeriod.EndPeriod:
                case (int)EmployeeVacationBalanceCalcPeriod.EndPeriod_FromEndYearCalender:
                case (int)EmployeeVacationBalanceCalcPeriod.EndPeriod_FromBalance:
                case (int)EmployeeVacationBalanceCalcPeriod.EndPeriod_FromBalance_Fourth:
                    BLL.Workflow.Helper.DateUtilities.GetYearMonthFromDate(ApplicationContext.AppConfiguration.IsHijri, vacationDateTo, vacationDateToHijri,
                        out year, out month);
                    currentMonth = month - 1;
                    // The end day itself is included. Example: an end on day 20 of month 6 gives
                    // currentMonth 5 and days 20.
                    days = vacationDateTo.Day;
                    balanceDate = vacationDateTo;
                    if (displayVacationsBalanceDependsOnStartEndPeriod)
                    {
                        if (balanceDate != default(DateTime))
                            days = GetDayesCountDependsOnStartPeriod(balanceDate);
                    }
                    break;

                // Current Closing Period (Closing Months Config Screen)
                case (int)EmployeeVacationBalanceCalcPeriod.CurrentClosingPeriod:
                case (int)EmployeeVacationBalanceCalcPeriod.CurrentClosingPeriod_FromCalender:
                case (int)EmployeeVacationBalanceCalcPeriod.CurrentClosingPeriod_FromBalance:
                case (int)EmployeeVacationBalanceCalcPeriod.CurrentClosingPeriod_FromBalance_Fourth:
                case (int)EmployeeVacationBalanceCalcPeriod.CurrentClosingPeriod_FromClosingPeriodConfigScreen:
                    // The closing month is looked up for the year already in the ref parameter,
                    // which the caller set from the request date. days is not changed here.
                    currentMonth = _unitOfWork.WfCommenRepo.GetClosingMonth(year);
                    break;

                // Current Month
                case (int)EmployeeVacationBalanceCalcPeriod.CurrentMonth:
                case (int)EmployeeVacationBalanceCalcPeriod.CurrentMonth_FromCalender:
                case (int)EmployeeVacationBalanceCalcPeriod.CurrentMonth_FromBalance:
                case (int)EmployeeVacationBalanceCalcPeriod.CurrentMonth_FromBalance_Fourth:
                    // This uses the month already passed in, which is the request date's month
                    // when called from GetEmployeeVacationBalanceSeperated.
                    currentMonth = month;
                    break;

                // Month Of End Year
                case (int)EmployeeVacationBalanceCalcPeriod.EndYearMonth:
                case (int)EmployeeVacationBalanceCalcPeriod.EndYearMonth_FromCalender:
                case (int)EmployeeVacationBalanceCalcPeriod.EndYearMonth_FromBalance:
                case (int)EmployeeVacationBalanceCalcPeriod.EndYearMonth_FromBalance_Fourth:
                    currentMonth = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFMonthOfEndYear)));
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Counts the days, both ends included, from the most recent occurrence of the configured
        /// start day up to balanceDate. Example: with start day 21, day 25 gives 5 days. Day 10
        /// counts from day 21 of the previous month, or of the previous December in January. The
        /// start day must exist in the month it falls in, or the DateTime constructor throws.
        /// </summary>
        private int GetDayesCountDependsOnStartPeriod(DateTime balanceDate)
        {
            int days;
            var vacationStartingPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFStartPeriodTransaction)));
            DateTime fromPeriodDate = new DateTime();
            if (balanceDate.Day >= vacationStartingPeriod)
            {
                fromPeriodDate = new DateTime(balanceDate.Year, balanceDate.Month, vacationStartingPeriod);
            }
            else
            {
                fromPeriodDate = balanceDate.Month == 1 ? new DateTime(balanceDate.Year - 1, 12, vacationStartingPeriod) : new DateTime(balanceDate.Year, balanceDate.Month - 1, vacationStartingPeriod);
            }
            days = (int)(balanceDate.Date - fromPeriodDate.Date).TotalDays + 1;

            bool vacIgnorePlacementVacationBalance = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.VacIgnorePlacementVacationBalance)));
            // When VacIgnorePlacementVacationBalance is on, any positive count becomes a full
            // 30-day month.
            if ((vacIgnorePlacementVacationBalance) && (days > 0))
                return 30;
            return days;
        }

        /// <summary>
        /// Reads the calculation-period setting that belongs to the collect code. An unknown code
        /// returns 0.
        /// </summary>
        public int GetcBalanceCalcPeriod(int vacationCollectCode)
        {
            int vacBalanceCalcPeriod = 0;
            switch (vacationCollectCode)
            {
                case (int)EmployeeVacationTypes.Annual:
                    vacBalanceCalcPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.VacBalanceCalcPeriod)));
                    break;

                case (int)EmployeeVacationTypes.Dayoff:
                    vacBalanceCalcPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.VacDayoffBalanceCalcPeriod)));
                    break;

                case (int)EmployeeVacationTypes.Holiday:
                    vacBalanceCalcPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.VacHolidayBalanceCalcPeriod)));
                    break;

                case (int)EmployeeVacationTypes.Other:
                    vacBalanceCalcPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.VacOtherBalanceCalcPeriod)));
                    break;
                default:
                    break;
            }

            return vacBalanceCalcPeriod;
        }

        /// <summary>
        /// Builds the balance from the employee's VacationDue row for the year. It takes the
        /// balance at the end of month currentMonth, or the opening balance when currentMonth is 0.
        /// It then adds a share of the next month prorated on a 30-day month. No VacationDue row
        /// gives 0.
        /// </summary>
        private double GetBalanceByVacationDue(int year, int employeeCode, int vacationType, int currentMonth, int days, DateTime balanceDate)
        {
            VacationDue vacationDue = _unitOfWork.WfCommenRepo.GetEmployeeVacationDue(year, employeeCode, 0);
            if (vacationDue == null)
            {
                return 0;
            }

            double balance = 0;

            switch (vacationType)
            {
                case (int)EmployeeVacationTypes.Annual:
                    if (currentMonth == 0)
                    {
                        //أول الفترة
                        balance = vacationDue.Open_Balanc.GetValueOrDefault();
                    }
                    else
                    {
                        // For the Beginning and End periods, currentMonth is month - 1. This makes
                        // currentMonth + 1 below the month that holds the balance date.
                        balance = _unitOfWork.WfCommenRepo.GetAnnualBalanceByMonth(currentMonth, vacationDue);
                    }

                    if (days > 0)
                    {
                        //آخر الفترة
                        double annualvalu = _unitOfWork.WfCommenRepo.GetAnnualByMonth(currentMonth + 1, vacationDue);
                        double consumeAnnual = _unitOfWork.WfCommenRepo.GetConsumeAnnualByMonth(currentMonth + 1, vacationDue);
                        double discountAnnual = _unitOfWork.WfCommenRepo.GetDiscountAnnualByMonth(currentMonth + 1, vacationDue);

                        // Example: a balance of 10, a next-month accrual of 2.5, 12 days, 3
                        // consumed and 0 discounted give 10 + 2.5 / 30 * 12 - 3 - 0 = 8.
                        double proportionateAnnual = (annualvalu / 30) * days;

                        balance = balance + proportionateAnnual - consumeAnnual - discountAnnual;
                    }
                    break;
                case (int)EmployeeVacationTypes.Dayoff:
                    //أول الفترة
                    if (currentMonth == 0)
                    {
                        // For the day-off type the opening balance comes from PYB2. The rest
                        // follows the annual steps, using the day-off monthly figures.
                        balance = vacationDue.PYB2.GetValueOrDefault();
                    }
                    else
                    {
                        balance = _unitOfWork.WfCommenRepo.GetDayoffBalanceByMonth(currentMonth, vacationDue);
                    }

                    //آخر الفترة
                    if (days > 0)
                    {
                        double dayOffValu = _unitOfWork.WfCommenRepo.GetDayoffByMonth(currentMonth + 1, vacationDue);
                        double dayoffConsume = _unitOfWork.WfCommenRepo.GetConsumeDayoffByMonth(currentMonth + 1, vacationDue);
                        double discountDayoff = _unitOfWork.WfCommenRepo.GetDiscountDayoffByMonth(currentMonth + 1, vacationDue);

                        double proportionateDayoff = (dayOffValu / 30) * days;
                        balance = balance + proportionateDayoff - dayoffConsume - discountDayoff;
                    }
                    break;
                case (int)EmployeeVacationTypes.Holiday:
                    //أول الفترة
                    if (currentMonth == 0)
                    {
                        //أول الفترة
                        balance = vacationDue.PYB3.GetValueOrDefault();
                    }
                    else
                    {
                        // Unlike the other types, holidays are not prorated and have no
                        // consumption or discount subtracted. The amount for balanceDate is added
                        // in full whenever days is positive.
                        balance = _unitOfWork.WfCommenRepo.GetHolidayBalanceByMonth(currentMonth, vacationDue);
                    }

                    //آخر الفترة
                    if (days > 0)
                    {
                        double holidayvalu = _unitOfWork.WfCommenRepo.GetHolidayByMonth(balanceDate);
                        balance = balance + holidayvalu;
                    }
                    break;
                case (int)EmployeeVacationTypes.Other:
                    //أول الفترة
                    if (currentMonth == 0)
                    {
                        //أول الفترة
                        balance = vacationDue.PYB4.GetValueOrDefault();
                    }
                    else
                    {
                        // The fourth type starts from PYB4 or from GetFourthBalanceByMonth, in the
                        // same way as the other types.
                        balance = _unitOfWork.WfCommenRepo.GetFourthBalanceByMonth(currentMonth, vacationDue);
                    }

                    //آخر الفترة
                    if (days > 0)
                    {
                        // Like the annual and day-off types, the next month's accrual is prorated.
                        double fourthvalu = _unitOfWork.WfCommenRepo.GetFourthByMonth(currentMonth + 1, vacationDue);
                        double fourthConsume = _unitOfWork.WfCommenRepo.GetConsumeFourthByMonth(currentMonth + 1, vacationDue);
                        double discountFourth = _unitOfWork.WfCommenRepo.GetDiscountFourthByMonth(currentMonth + 1, vacationDue);

                        double proportionateForth = (fourthvalu / 30) * days;
                        balance = balance + proportionateForth - fourthConsume - discountFourth;
                    }
                    break;
                default:
                    break;
            }
            return balance;
        }

        #endregion Functions
    }
}
