/*
 * Reads from the shared WorkflowContext what vacation and overtime requests check: the employee's
 * track, vacation types and settings, config parameters, closed months, the position and the
 * yearly vacation-due record. All the balance getters except GetHolidayByMonth read only a
 * VacationDue already loaded by GetEmployeeVacationDue. Their arithmetic lives in the two helpers
 * at the end: ValueOfMonth reads one month's column, and BalanceByMonth accumulates from an
 * opening balance up to a month.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Repositories.BasicData;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.Repositories
{
    public partial class WfCommenRepo
    {
        #region Tracks
        /// <summary>
        /// The employee's track for the request type that no vacation type narrows; 0 when there
        /// is none. The flag is taken as the callers pass it.
        /// </summary>
        public int GetEmployeeTrackCode(int employeeId, int requestTypeId, bool flag)
        {
            // Projecting TrackCode before FirstOrDefault makes a missing row give int's default 0
            // rather than null, and no OrderBy fixes which row wins when several match.
            return _context.EmployeeTracks.Where(p => p.EmployeeCode == employeeId && p.RequestTypeId == requestTypeId && p.VacationTypeId == null).Select(p => p.TrackCode).FirstOrDefault();
        }

        /// <summary>
        /// The employee's track for one vacation type of the request type; 0 when there is none.
        /// </summary>
        public int GetVacationEmployeeTrackCode(int employeeId, int requestTypeId, byte vacationTypeId)
        {
            // Comparing the nullable VacationTypeId with a byte leaves out rows whose
            // VacationTypeId is null, so the general tracks read above never answer here.
            return _context.EmployeeTracks.Where(p => p.EmployeeCode == employeeId && p.RequestTypeId == requestTypeId && p.VacationTypeId == vacationTypeId).Select(p => p.TrackCode).FirstOrDefault();
        }

        public bool CheckIsValidTrack(int employeeId, int requestTypeId, int trackCode)
        {
            return _context.EmployeeTracks.Any(p => p.EmployeeCode == employeeId && p.RequestTypeId == requestTypeId && p.TrackCode == trackCode);
        }
        #endregion

        #region Vacation types and settings
        public VacationType GetVacationTypeById(byte vacationTypeId)
        {
            // A new VacationTypeRepo is built on each call over this repository's context, so it
            // shares the connection and change tracker.
            return new VacationTypeRepo(_context).GetById(vacationTypeId);
        }

        public int GetVacationCollectCode(byte vacationTypeId)
        {
            return new VacationTypeRepo(_context).GetVacationCollectCode(vacationTypeId);
        }

        /// <summary>
        /// A request may start at most daysBefore days before today, whatever its vacation type.
        /// </summary>
        public bool RequestDateIsValid(DateTime fromDate, DateTime today, int daysBefore, int vacationTypeId)
        {
            // Example: today the 10th at midnight and daysBefore 3 give a limit of the 7th, so a
            // fromDate of the 7th passes and the 6th fails; a time of day on today moves the limit
            // past midnight.
            return fromDate >= today.AddDays(-daysBefore);
        }

        public IEnumerable<ConfigParameter> GetConfigParameterByConfigCategory(int configCategory)
        {
            // ToList runs the query here, so the caller gets a filled list, empty when the
            // category has no rows.
            return _context.ConfigParameters.Where(p => p.ConfigCategory == configCategory).ToList();
        }

        /// <summary>
        /// The last closed month of the year on the closing-months screen; 0 when none is closed.
        /// </summary>
        public int GetClosingMonth(int year)
        {
            // Casting MonthNo to int? lets Max return null over an empty set instead of throwing,
            // and ?? turns that into 0; with months 1 to 4 closed the result is 4.
            return _context.ClosingMonths.Where(p => p.ClosingYear == year && p.IsClosed).Max(p => (int?)p.MonthNo) ?? 0;
        }
        #endregion

        /// <summary>
        /// The employee's position; null when the employee or the position is unknown.
        /// </summary>
        public Position GetEmployeePosition(int employeeCode)
        {
            // The inner join drops an employee whose PositionCode matches no position, which is
            // where the null comes from.
            return (from employee in _context.Employees
                    join position in _context.Positions on employee.PositionCode equals position.PositionCode
                    where employee.EmployeeCode == employeeCode
                    select position).FirstOrDefault();
        }

        #region Vacation due
        public VacationDue GetEmployeeVacationDue(int year, int employeeCode, int branchId)
        {
            // Include loads the month rows that the balance and month getters below sum; with no
            // row for the year and employee this returns null, and those getters then throw on
            // vacationDue.
            return _context.VacationDues.Include(p => p.Months).FirstOrDefault(p => p.VacYear == year && p.EmployeeCode == employeeCode);
        }

        public double GetAnnualBalanceByMonth(int month, VacationDue vacationDue)
        {
            // Example: Open_Balanc 10; month 1 earns 2.5 and consumes 1; month 2 earns 2.5,
            // consumes 3 and discounts 0.5; month 2 gives 10 + 1.5 - 1 = 10.5.
            return BalanceByMonth(vacationDue.Open_Balanc, month, vacationDue, p => p.Annual, p => p.ConsumeAnnual, p => p.DiscountAnnual);
        }

        public double GetAnnualByMonth(int month, VacationDue vacationDue)
        {
            // Only that one month's Annual, not a running total; a month with no row gives 0.
            return ValueOfMonth(month, vacationDue, p => p.Annual);
        }

        public double GetConsumeAnnualByMonth(int month, VacationDue vacationDue)
        {
            return ValueOfMonth(month, vacationDue, p => p.ConsumeAnnual);
        }

        public double GetDiscountAnnualByMonth(int month, VacationDue vacationDue)
        {
            return ValueOfMonth(month, vacationDue, p => p.DiscountAnnual);
        }

        public double GetDayoffBalanceByMonth(int month, VacationDue vacationDue)
        {
            return BalanceByMonth(vacationDue.PYB2, month, vacationDue, p => p.Dayoff, p => p.ConsumeDayoff, p => p.DiscountDayoff);
        }

        public double GetDayoffByMonth(int month, VacationDue vacationDue)
        {
            return ValueOfMonth(month, vacationDue, p => p.Dayoff);
        }

        public double GetConsumeDayoffByMonth(int month, VacationDue vacationDue)
        {
            return ValueOfMonth(month, vacationDue, p => p.ConsumeDayoff);
        }

        public double GetDiscountDayoffByMonth(int month, VacationDue vacationDue)
        {
            return ValueOfMonth(month, vacationDue, p => p.DiscountDayoff);
        }

        public double GetHolidayBalanceByMonth(int month, VacationDue vacationDue)
        {
            // The discount selector returns 0 for every month, so only earned minus consumed
            // Holiday moves this balance from PYB3.
            return BalanceByMonth(vacationDue.PYB3, month, vacationDue, p => p.Holiday, p => p.ConsumeHoliday, p => 0);
        }

        /// <summary>
        /// The official holidays of the balance date's month up to that date, each earning a day.
        /// </summary>
        public double GetHolidayByMonth(DateTime balanceDate)
        {
            DateTime monthStart = new DateTime(balanceDate.Year, balanceDate.Month, 1);
            // Both ends count: with balanceDate the 15th and holidays on the 1st, 15th and 20th,
            // the result is 2, and .Date keeps the 15th even when balanceDate carries a time.
            return _context.Holidays.Count(p => p.HolidayDate >= monthStart && p.HolidayDate <= balanceDate.Date);
        }

        public double GetFourthBalanceByMonth(int month, VacationDue vacationDue)
        {
            return BalanceByMonth(vacationDue.PYB4, month, vacationDue, p => p.Fourth, p => p.ConsumeFourth, p => p.DiscountFourth);
        }

        public double GetFourthByMonth(int month, VacationDue vacationDue)
        {
            return ValueOfMonth(month, vacationDue, p => p.Fourth);
        }

        public double GetConsumeFourthByMonth(int month, VacationDue vacationDue)
        {
            return ValueOfMonth(month, vacationDue, p => p.ConsumeFourth);
        }

        public double GetDiscountFourthByMonth(int month, VacationDue vacationDue)
        {
            return ValueOfMonth(month, vacationDue, p => p.DiscountFourth);
        }

        private static double ValueOfMonth(int month, VacationDue vacationDue, Func<VacationDueMonth, double?> value)
        {
            // Rows sharing the month number add up, a month with no row gives 0, and a null column
            // counts as 0.
            return vacationDue.Months.Where(p => p.MonthNo == month).Sum(p => value(p).GetValueOrDefault());
        }

        /// <summary>
        /// The opening balance plus what each month up to the given one earned, less what it
        /// consumed and discounted.
        /// </summary>
        private static double BalanceByMonth(double? openingBalance, int month, VacationDue vacationDue, Func<VacationDueMonth, double?> earned, Func<VacationDueMonth, double?> consumed, Func<VacationDueMonth, double?> discounted)
        {
            // MonthNo <= month makes the total cumulative: month 0 gives the opening balance
            // alone, and a month past the last row includes every row.
            return openingBalance.GetValueOrDefault() + vacationDue.Months.Where(p => p.MonthNo <= month)
                .Sum(p => earned(p).GetValueOrDefault() - consumed(p).GetValueOrDefault() - discounted(p).GetValueOrDefault());
        }
        #endregion
    }
}
