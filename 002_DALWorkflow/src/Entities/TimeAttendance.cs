using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// An employee's attendance on one day, filed under the transaction period (year and month)
    /// that the day falls in: the shift and the actual clock-in and clock-out ("HH:mm").
    /// </summary>
    [Table("TimeAttendance")]
    public class TimeAttendance
    {
        [Key]
        public long TimeAttendanceId { get; set; }

        public int EmployeeCode { get; set; }

        public int PeriodYear { get; set; }

        public int PeriodMonth { get; set; }

        public DateTime AttendanceDate { get; set; }

        public int ShiftCode { get; set; }

        public string AcTimeIn { get; set; }

        public string AcTimeOut { get; set; }
    }
}
