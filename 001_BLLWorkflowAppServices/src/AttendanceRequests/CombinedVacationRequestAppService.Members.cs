using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DALTATO.Exceptions;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.AttendanceRequests.Resource;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    /// <summary>
    /// The members of the combined vacation service that its other pieces call: the constructor,
    /// the line preparation and checks, the approvers and files of a saved request, and the
    /// balance calculations.
    /// </summary>
    public partial class CombinedVacationRequestAppService
    {
        private readonly IWFCommonAppService _wfCommonAppService;

        public CombinedVacationRequestAppService(IUnitOfWork unitOfWork, IMapper mapper, IWFCommonAppService wfCommonAppService) : base(unitOfWork, mapper)
        {
            _wfCommonAppService = wfCommonAppService;
        }

        #region Lines
        /// <summary>
        /// Splits each new line that runs over the end of a payroll month (WFStartPeriodTransaction
        /// gives the day the months start) into one line a month, each with its calendar days and
        /// its month as Period.
        /// </summary>
        private CombinedVacationRequestDto SplitVacation(CombinedVacationRequestDto request)
        {
            int startPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFStartPeriodTransaction)));
            var lines = new List<CombinedVacationsRequestDetailDto>();
            foreach (var line in request.CombinedVacationsRequestDetails)
            {
                DateTime from = line.FromDate;
                DateTime periodStart = DateUtilities.GetFromToDateByPeriod(from, startPeriod, out DateTime periodEnd);
                if (line.VacationRequestId != 0 || line.ToDate <= periodEnd)
                {
                    lines.Add(line);
                    continue;
                }
                while (from <= line.ToDate)
                {
                    DateTime to = periodEnd < line.ToDate ? periodEnd : line.ToDate;
                    var part = _mapper.Map<CombinedVacationsRequestDetailDto, CombinedVacationsRequestDetailDto>(line);
                    part.FromDate = from;
                    part.ToDate = to;
                    part.FromDateHijri = null;
                    part.DaysCount = (byte)((to - from).TotalDays + 1);
                    part.Period = periodEnd.Month;
                    lines.Add(part);
                    from = to.AddDays(1);
                    periodStart = DateUtilities.GetFromToDateByPeriod(from, startPeriod, out periodEnd);
                }
            }
            request.CombinedVacationsRequestDetails = lines;
            return request;
        }

        /// <summary>
        /// Copies the line onto the header, which is then mapped to the line's entity, and adds
        /// the line's type to the request's type names.
        /// </summary>
        private void PrepareVacationModelForSave(CombinedVacationRequestDto header, CombinedVacationsRequestDetailDto detail)
        {
            header.VacationRequestId = detail.VacationRequestId == 0 ? null : detail.VacationRequestId;
            header.VacationTypeId = detail.VacationTypeId;
            header.FromDate = detail.FromDate;
            header.ToDate = detail.ToDate;
            header.DaysCount = detail.DaysCount;
            header.Period = detail.Period;
            header.MissionPlaceCode = detail.MissionPlaceCode;
            header.MissionPlaceCodeStr = detail.MissionPlaceCodeStr;

            var vacationType = _unitOfWork.WfCommenRepo.GetVacationTypeById(detail.VacationTypeId);
            header.VacationTypeNameList ??= new List<string>();
            header.VacationTypeNameArList ??= new List<string>();
            if (!header.VacationTypeNameList.Contains(vacationType.Name))
            {
                header.VacationTypeNameList.Add(vacationType.Name);
                header.VacationTypeNameArList.Add(vacationType.Arabic_Name);
            }
            header.VacationTypeName = string.Join(" - ", header.VacationTypeNameList);
            header.VacationTypeNameAr = string.Join(" - ", header.VacationTypeNameArList);
        }

        /// <summary>
        /// A type with a monthly maximum takes no more days in one payroll month than that
        /// maximum, the employee's other requests of the type in the month included.
        /// </summary>
        private void CheckMaxDaysPerMonthValidation(CombinedVacationRequestDto header, CombinedVacationsRequestDetailDto detail)
        {
            int? maxDaysPerMonth = _unitOfWork.VacationTypeRepo.GetMaxDaysPerMonth(detail.VacationTypeId);
            if (maxDaysPerMonth == null)
                return;
            int startPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(Convert.ToString(ConfigParametersKeys.WFStartPeriodTransaction)));
            DateTime monthStart = DateUtilities.GetFromToDateByPeriod(detail.FromDate, startPeriod, out DateTime monthEnd);
            double days = _unitOfWork.CombinedVacationRequestRepo.GetVacationResult(header.EmployeeId, detail.VacationRequestId, detail.VacationTypeId, monthStart, monthEnd) + detail.DaysCount;
            if (days > maxDaysPerMonth)
                throw new CustomException(string.Format(CombinedVacationRequestRes.MsgMaxDaysPerMonthNotValid, maxDaysPerMonth) + EmployeeSuffix(header));
        }

        /// <summary>
        /// A line whose type is collected from a balance takes no more days than that balance,
        /// unless the above-balance settings allow them.
        /// </summary>
        private void CheckVacationCollectCode(CombinedVacationRequestDto header, CombinedVacationsRequestDetailDto detail)
        {
            var balance = GetEmployeeVacationBalanceByType(header.EmployeeId, header.AddDate, detail.FromDate, detail.ToDate, detail.VacationTypeId);
            if (balance.VacationCollectCode == 0 || detail.DaysCount <= balance.Balance)
                return;
            if (!CanTakeVacationAboveBalance(detail.DaysCount, balance.Balance, balance.VacationCollectCode))
                throw new CustomException(string.Format(CombinedVacationRequestRes.MsgVacationDaysMoreThanBalance, detail.DaysCount, balance.Balance) + EmployeeSuffix(header));
        }

        /// <summary>
        /// In the first year after hiring an annual vacation takes no more days than the balance
        /// earned by its start; the above-balance settings do not apply.
        /// </summary>
        private void VacationCalculationWaysforFirstMonthsAfterHiring(CombinedVacationRequestDto header, int vacationCollectCode)
        {
            DateTime? hiringDate = _unitOfWork.EmployeeRepo.GetEmployeeHiringDate(header.EmployeeId);
            DateTime from = header.FromDate.GetValueOrDefault();
            if (hiringDate == null || _wfCommonAppService.GetMonthsBetween(hiringDate.Value, from) >= 12)
                return;
            string fromHijri = DateUtilities.ConvertDateToHijri(from);
            double balance = GetEmployeeVacationBalanceSeperated(header.EmployeeId, header.AddDate, header.AddDateHijri, vacationCollectCode, from, fromHijri, from, fromHijri);
            if (header.DaysCount > balance)
                throw new CustomException(string.Format(CombinedVacationRequestRes.MsgVacationDaysMoreThanBalance, header.DaysCount, Math.Round(balance, 3)) + EmployeeSuffix(header));
        }

        private static string EmployeeSuffix(CombinedVacationRequestDto header)
        {
            return "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + header.EmployeeId + ")";
        }
        #endregion

        #region Saved request
        /// <summary>
        /// Stages the rows of the request's files under its unit number.
        /// </summary>
        private void SaveRequestsFiles(CombinedVacationRequestDto request, bool isAdd)
        {
            if (request.RequestsFiles == null)
                return;
            _unitOfWork.CombinedVacationRequestRepo.SaveRequestsFiles(_mapper.Map<List<RequestsFile>>(request.RequestsFiles), request.UnitNumber, isAdd);
        }

        /// <summary>
        /// Stages a signature for each step of the request's track on every line of its unit. The
        /// first step's signer is the one notified.
        /// </summary>
        private void SaveVacationRequestSignatures(VacationRequest entity, bool isAdd, out List<EmployeeDto> notifyTo, out List<int> notifiedIds)
        {
            var steps = _unitOfWork.CombinedVacationsRequestSignatureRepo.GetTrackSteps(entity.TrackCode);
            foreach (var line in _unitOfWork.CombinedVacationRequestRepo.CombinedVacationsRequestDetails(entity.UnitNumber))
            {
                var signatures = steps.Select(p => new VacationRequestSignature { VacationRequestId = line.VacationRequestId, StepNumber = p.StepNumber, UserCode = p.UserCode }).ToList();
                _unitOfWork.CombinedVacationsRequestSignatureRepo.SaveSignatures(line.VacationRequestId, signatures, isAdd);
            }
            notifiedIds = steps.Take(1).Select(p => p.UserCode).ToList();
            notifyTo = notifiedIds.Select(p => _mapper.Map<EmployeeDto>(_unitOfWork.EmployeeRepo.GetEmployeeTargetByUser(p).EmployeeCodeNavigation)).ToList();
        }

        /// <summary>
        /// Stages the replacement employee, with his account, on every line of the request's unit
        /// and notifies him.
        /// </summary>
        private void SaveReplacementEmployee(VacationRequest entity, bool isAdd, out List<EmployeeDto> notifyTo, out List<int> notifiedIds)
        {
            int replacementCode = entity.ReplacementEmployeeCode.GetValueOrDefault();
            int userCode = _unitOfWork.EmployeeRepo.GetEmployeeTargetByEmployee(replacementCode, ApplicationContext.ConnectionManager.BranchConnectionString)
                .SecurityUsers.Select(p => p.SecurityUserCode).FirstOrDefault();
            foreach (var line in _unitOfWork.CombinedVacationRequestRepo.CombinedVacationsRequestDetails(entity.UnitNumber))
            {
                _unitOfWork.CombinedVacationsRequestSignatureRepo.SaveReplacement(new VacationRequestReplacement { VacationRequestId = line.VacationRequestId, ReplacementEmployeeCode = replacementCode, UserCode = userCode }, isAdd);
            }
            notifyTo = new List<EmployeeDto> { _mapper.Map<EmployeeDto>(_unitOfWork.EmployeeRepo.GetById(replacementCode)) };
            notifiedIds = new List<int> { userCode };
        }
        #endregion

        #region Balances
        /// <summary>
        /// The vacation-due form of the separated balance is the separated balance itself, which
        /// reads the source the WFVacationBalanceSource setting names.
        /// </summary>
        private double GetEmployeeVacationDueSeperated(int employeeCode, DateTime requestDate, string requestDateHijri, int vacationCollectCode,
            DateTime vacationDateFrom, string vacationDateFromHijri, DateTime vacationDateTo, string vacationDateToHijri)
        {
            return GetEmployeeVacationBalanceSeperated(employeeCode, requestDate, requestDateHijri, vacationCollectCode, vacationDateFrom, vacationDateFromHijri, vacationDateTo, vacationDateToHijri);
        }

        /// <summary>
        /// The balance of the collect type from the employee's balance rows, at the date the
        /// collect type's VacBalanceCalcPeriod setting names.
        /// </summary>
        private double GetEmployeeVacationBalance(IEnumerable<EmployeeVacationBalance> vacationBalances, DateTime requestDate, string requestDateHijri, int vacationCollectCode,
            DateTime vacationDateFrom, string vacationDateFromHijri, DateTime vacationDateTo, string vacationDateToHijri, int monthOfEndYear)
        {
            DateUtilities.GetYearMonthFromDate(ApplicationContext.AppConfiguration.IsHijri, requestDate, requestDateHijri, out int year, out int month);
            int days = 0;
            int currentMonth = 1;
            DateTime balanceDate = new DateTime();
            GetCalcVacationMonthYear(vacationDateFrom, vacationDateFromHijri, vacationDateTo, vacationDateToHijri, GetcBalanceCalcPeriod(vacationCollectCode), ref year, ref month, ref days, ref balanceDate, ref currentMonth);
            return BalanceOfRows(vacationBalances, vacationCollectCode, year, Math.Min(currentMonth, monthOfEndYear), days);
        }

        /// <summary>
        /// The balance of the collect type from the employee's balance rows, up to the month
        /// before the balance date (the whole year when there is none) plus its days. The
        /// fourth-vacation flag is taken as the caller passes it.
        /// </summary>
        private double GetBalanceByVacationBalance(int year, int employeeCode, int vacationCollectCode, int fourthVacYesNoEmp, int days, DateTime balanceDate)
        {
            int closedMonth = balanceDate == default(DateTime) ? 12 : balanceDate.Month - 1;
            return BalanceOfRows(_unitOfWork.CombinedVacationRequestRepo.GetEmployeeVacationBalances(employeeCode), vacationCollectCode, year, closedMonth, days);
        }

        /// <summary>
        /// The balance of the last row up to the closed month of the year (month 0: the last row
        /// before the year), plus the next month's due for the days, prorated over 30 days.
        /// </summary>
        private static double BalanceOfRows(IEnumerable<EmployeeVacationBalance> vacationBalances, int vacationCollectCode, int year, int closedMonth, int days)
        {
            var rows = vacationBalances.Where(p => p.VacationCollectCode == vacationCollectCode).OrderBy(p => p.BalanceYear).ThenBy(p => p.BalanceMonth).ToList();
            var closed = rows.LastOrDefault(p => p.BalanceYear < year || (p.BalanceYear == year && p.BalanceMonth <= closedMonth));
            var next = rows.FirstOrDefault(p => p.BalanceYear > year || (p.BalanceYear == year && p.BalanceMonth > closedMonth)) ?? closed;
            return (closed?.Balance ?? 0) + (days > 0 && next != null ? next.MonthlyDue / 30 * days : 0);
        }
        #endregion
    }
}
