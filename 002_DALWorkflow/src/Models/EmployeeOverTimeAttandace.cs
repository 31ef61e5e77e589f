namespace DAL.Workflow.Models
{
    /// <summary>
    /// An employee's overtime on a day from his attendance: the window after the shift end
    /// (overTimeFrom to overTimeTo, "HH:mm", empty without one) and its minutes, with the shift and
    /// the clock-in. ShiftTimeFrom is null when the day has no attendance.
    /// </summary>
    public class EmployeeOverTimeAttandace
    {
        public string overTimeFrom { get; set; }

        public string overTimeTo { get; set; }

        public double overMinutes { get; set; }

        public int ShiftCode { get; set; }

        public string ShiftTimeFrom { get; set; }

        public string AcTimeIn { get; set; }

        public bool IgnoreMinutesBeforeTimeIn { get; set; }
    }
}
