using System;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public partial class EmployeeRepo
    {
        /// <summary>
        /// The minutes between the employee's first and last punch of the day, with the two punch
        /// times as "HH:mm"; 0 and empty times when the day has no punch, and no out time when it
        /// has one punch. The punches are kept by day, so the period start is not needed to find
        /// them.
        /// </summary>
        public int GetEmployeeWorkMinutes(int employeeId, DateTime day, int startPeriodTransaction, out string fromTime, out string toTime)
        {
            DateTime dayStart = day.Date, dayEnd = day.Date.AddDays(1);
            var punches = _context.FingerAreaCheckPointLogs.Where(p => p.EmployeeCode == employeeId && p.CheckDateTime >= dayStart && p.CheckDateTime < dayEnd)
                .Select(p => p.CheckDateTime).OrderBy(p => p).ToList();
            fromTime = punches.Count > 0 ? punches.First().ToString("HH:mm") : null;
            toTime = punches.Count > 1 ? punches.Last().ToString("HH:mm") : null;
            return punches.Count > 1 ? (int)(punches.Last() - punches.First()).TotalMinutes : 0;
        }
    }
}
