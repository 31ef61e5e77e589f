using System;
using System.Globalization;

namespace BLL.Workflow.Helper
{
    /// <summary>
    /// Hijri dates (Umm al-Qura calendar, written "yyyy/MM/dd") and the payroll period of a date.
    /// </summary>
    public static class DateUtilities
    {
        private static readonly UmAlQuraCalendar HijriCalendar = new UmAlQuraCalendar();

        /// <summary>
        /// The Hijri date of the day, moved by adjust days first.
        /// </summary>
        public static string ConvertDateToHijri(DateTime date, int adjust = 0)
        {
            DateTime day = date.AddDays(adjust);
            return string.Format("{0:0000}/{1:00}/{2:00}", HijriCalendar.GetYear(day), HijriCalendar.GetMonth(day), HijriCalendar.GetDayOfMonth(day));
        }

        /// <summary>
        /// The year and month of the Hijri date when the program works in Hijri dates and one is
        /// given, otherwise of the Gregorian date.
        /// </summary>
        public static void GetYearMonthFromDate(bool isHijri, DateTime date, string dateHijri, out int year, out int month)
        {
            if (isHijri && !string.IsNullOrEmpty(dateHijri))
            {
                string[] parts = dateHijri.Split('/', '-');
                year = int.Parse(parts[0]);
                month = int.Parse(parts[1]);
                return;
            }
            year = date.Year;
            month = date.Month;
        }

        /// <summary>
        /// The first and last day of the payroll month that holds the date, when the months start
        /// on day startPeriod. Example: start day 25 and 3 March give 25 February to 24 March.
        /// </summary>
        public static DateTime GetFromToDateByPeriod(DateTime date, int startPeriod, out DateTime periodEnd)
        {
            int startDay = Math.Max(1, startPeriod);
            DateTime month = date.Day >= startDay ? new DateTime(date.Year, date.Month, 1) : new DateTime(date.Year, date.Month, 1).AddMonths(-1);
            DateTime periodStart = new DateTime(month.Year, month.Month, Math.Min(startDay, DateTime.DaysInMonth(month.Year, month.Month)));
            periodEnd = periodStart.AddMonths(1).AddDays(-1);
            return periodStart;
        }
    }
}
