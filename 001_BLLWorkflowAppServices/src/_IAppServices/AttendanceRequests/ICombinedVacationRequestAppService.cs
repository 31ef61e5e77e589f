/*
 * Declares the operations on combined vacation requests: saving, checks that each answer yes or
 * no, balance and day-off counts, and the notice sent to addressees and users. Most checks take a
 * CombinedVacationRequestDto, and some also take one CombinedVacationsRequestDetailDto line of it,
 * with the VacationType entity where the vacation type matters. The balance methods take each date
 * twice, as a DateTime and as a Hijri string, so callers pass both forms.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DAL.Workflow.Entities.BasicData;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface ICombinedVacationRequestAppService
    {
        Task SaveVacationRequest(CombinedVacationRequestDto combinedVacationRequest);
        bool CheckValidation(CombinedVacationRequestDto vacationRequest, bool isAdd);
        /// <summary>
        /// Returns a list of Logging.AuditDataModel, the type that WorkflowContext keeps in its
        /// AuditData set.
        /// </summary>
        List<Logging.AuditDataModel> DeleteVacationNotFound(CombinedVacationRequestDto model);
        bool CheckVacationCountMoreMaxDaysPerYear(VacationType vacationType, CombinedVacationRequestDto model, CombinedVacationsRequestDetailDto item);
        bool CheckEmployeeHiringFromMonths(double hiringFromMonths, int employeeId, DateTime fromDate);
        bool CheckEmployeeRepeatVacation(VacationType vacationType, CombinedVacationRequestDto model, int vacationCode, DateTime fromDate);
        bool CanTakeVacationAboveBalance(double vacationDaysCount, double balance, int vacationType);
        bool CheckDifferentMonth(CombinedVacationRequestDto model);
        double GetEmployeeVacationBalanceSeperated(int employeeCode, DateTime requestDate, string requestDateHijri, int vacationCollectCode,
            DateTime vacationDateFrom, string vacationDateFromHijri, DateTime vacationDateTo, string vacationDateToHijri);
        /// <summary>
        /// Gives its results through the ref parameters year, month, days, balanceDate and
        /// currentMonth, so callers must assign them before the call; vacBalanceCalcPeriod is an
        /// int, the type GetcBalanceCalcPeriod returns.
        /// </summary>
        void GetCalcVacationMonthYear(DateTime vacationDateFrom, string vacationDateFromHijri, DateTime vacationDateTo, string vacationDateToHijri,
            int vacBalanceCalcPeriod, ref int year, ref int month, ref int days, ref DateTime balanceDate, ref int currentMonth);
        int GetcBalanceCalcPeriod(int vacationCollectCode);
        EmployeeDetailsAndVacationBalance GetEmployeeDetailsAndVacationBalance(int actionBy, int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate, double? unitNumber);
        int GetVacationDayOffAndHoliday(int employeeId, DateTime fromDate, DateTime toDate);
        EmployeeVacationBalanceByTypeDto GetEmployeeVacationBalanceByType(int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate, int vacationCode);
        EmployeeInfoAndVacationBalanceDto GetEmployeeVacationBalance(int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate);
        bool CheckEmpHaveFingerprint(CombinedVacationRequestDto vacationRequest);
        byte GetVacationCollectCode(byte vacationCode);
        CombinedVacationMaxDaysPerMonthDto GetVacationToDateIfHaveMaxDaysPerMonth(byte vacationTypeId, string fromDateStr);
        /// <summary>
        /// lstMailAddresses is a List&lt;EmployeeDto&gt;, the type GetReceiverUser joins into
        /// names, and userIdz is a List&lt;int&gt;, the type of the user list that SendPush takes.
        /// </summary>
        void SendNotification(CombinedVacationRequestDto combinedVacationRequestDto, List<EmployeeDto> lstMailAddresses, List<int> userIdz);
    }
}
