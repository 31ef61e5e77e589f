using System;
using System.Linq;
using DAL.Workflow.Models;

namespace DAL.Workflow.Repositories
{
    public partial class EmployeeRepo
    {
        /// <summary>
        /// The employee's overtime on the day from the attendance filed under the day's
        /// transaction period: from the shift end (fixed, or clock-in plus the working hours) to
        /// the clock-out when he left after it. A day on or after the start day of the transaction
        /// period (when that day is above 1) is filed under the next month's period.
        /// </summary>
        public EmployeeOverTimeAttandace GetEmployeeOverTimeMinutes(int employeeId, DateTime requestDate, int startPeriodTransaction)
        {
            var result = new EmployeeOverTimeAttandace { overTimeFrom = string.Empty, overTimeTo = string.Empty };
            var period = startPeriodTransaction > 1 && requestDate.Day >= startPeriodTransaction ? requestDate.AddMonths(1) : requestDate;
            var attendance = _context.TimeAttendances.FirstOrDefault(p => p.EmployeeCode == employeeId && p.PeriodYear == period.Year && p.PeriodMonth == period.Month && p.AttendanceDate == requestDate.Date);
            if (attendance == null)
                return result;

            var shift = _context.ShiftsTypes.First(p => p.ShiftCode == attendance.ShiftCode);
            result.ShiftCode = shift.ShiftCode;
            result.AcTimeIn = attendance.AcTimeIn;
            result.IgnoreMinutesBeforeTimeIn = shift.IgnoreMinutesBeforeTimeIn;
            TimeSpan shiftEnd;
            if (shift.ShiftTimeTypeCode == 1)
            {
                result.ShiftTimeFrom = shift.ShiftTimeFrom;
                shiftEnd = TimeSpan.Parse(shift.ShiftTimeTo);
            }
            else
            {
                // A flexible shift starts at the clock-in: without one it has no start and no overtime.
                if (string.IsNullOrEmpty(attendance.AcTimeIn))
                    return result;
                result.ShiftTimeFrom = attendance.AcTimeIn;
                shiftEnd = TimeSpan.Parse(attendance.AcTimeIn).Add(TimeSpan.FromHours(shift.WorkingHours.GetValueOrDefault()));
            }

            if (!string.IsNullOrEmpty(attendance.AcTimeOut) && TimeSpan.Parse(attendance.AcTimeOut) > shiftEnd)
            {
                result.overTimeFrom = shiftEnd.ToString(@"hh\:mm");
                result.overTimeTo = attendance.AcTimeOut;
                result.overMinutes = (TimeSpan.Parse(attendance.AcTimeOut) - shiftEnd).TotalMinutes;
            }
            return result;
        }
    }
}
