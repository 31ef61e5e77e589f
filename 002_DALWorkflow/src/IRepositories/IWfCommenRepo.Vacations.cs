/*
 * Adds the shared repository's vacation look-ups. These cover choosing and checking an employee's
 * track, vacation types and config, and balance figures per month of a VacationDue row.
 */
using System;
using System.Collections.Generic;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.BasicData;

namespace DAL.Workflow.IRepositories
{
    public partial interface IWfCommenRepo
    {
        int GetEmployeeTrackCode(int employeeId, int requestTypeId, bool flag);
        int GetVacationEmployeeTrackCode(int employeeId, int requestTypeId, byte vacationTypeId);
        bool CheckIsValidTrack(int employeeId, int requestTypeId, int trackCode);
        VacationType GetVacationTypeById(byte vacationTypeId);
        /// <summary>
        /// Returns the collect code as an int, while IVacationTypeRepo.GetVacationCollectCode
        /// returns a byte.
        /// </summary>
        int GetVacationCollectCode(byte vacationTypeId);
        bool RequestDateIsValid(DateTime fromDate, DateTime today, int daysBefore, int vacationTypeId);
        IEnumerable<ConfigParameter> GetConfigParameterByConfigCategory(int configCategory);
        int GetClosingMonth(int year);
        Position GetEmployeePosition(int employeeCode);
        VacationDue GetEmployeeVacationDue(int year, int employeeCode, int branchId);
        /// <summary>
        /// The per-month getters come in sets for the annual, day-off, holiday and fourth balances.
        /// Each, except GetHolidayByMonth, takes a month and a VacationDue such as the one
        /// GetEmployeeVacationDue returns.
        /// </summary>
        double GetAnnualBalanceByMonth(int month, VacationDue vacationDue);
        double GetAnnualByMonth(int month, VacationDue vacationDue);
        double GetConsumeAnnualByMonth(int month, VacationDue vacationDue);
        double GetDiscountAnnualByMonth(int month, VacationDue vacationDue);
        double GetDayoffBalanceByMonth(int month, VacationDue vacationDue);
        double GetDayoffByMonth(int month, VacationDue vacationDue);
        double GetConsumeDayoffByMonth(int month, VacationDue vacationDue);
        double GetDiscountDayoffByMonth(int month, VacationDue vacationDue);
        double GetHolidayBalanceByMonth(int month, VacationDue vacationDue);
        /// <summary>
        /// Takes a date rather than a month and a VacationDue.
        /// </summary>
        double GetHolidayByMonth(DateTime balanceDate);
        double GetFourthBalanceByMonth(int month, VacationDue vacationDue);
        double GetFourthByMonth(int month, VacationDue vacationDue);
        double GetConsumeFourthByMonth(int month, VacationDue vacationDue);
        double GetDiscountFourthByMonth(int month, VacationDue vacationDue);
    }
}
