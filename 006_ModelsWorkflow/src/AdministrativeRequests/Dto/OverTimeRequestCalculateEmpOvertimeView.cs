/*
 * A flat row of one request with the employee's and overtime type's names, the shift and
 * attendance window as strings, and the computed minutes.
 */
using System;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    /// <summary>
    /// An employee's overtime request in the final calculation, with the figures worked out from
    /// his attendance.
    /// </summary>
    public class OverTimeRequestCalculateEmpOvertimeView
    {
        public long? OverTimeRequestId { get; set; }

        public int EmployeeId { get; set; }

        public string EmployeeName { get; set; }

        public DateTime RequestDate { get; set; }

        public int? OvertimeTypeCode { get; set; }

        public string OvertimeTypeName { get; set; }

        public byte DependOn { get; set; }

        public double MinutesCount { get; set; }

        public double OverMinutes { get; set; }

        /// <summary>
        /// The actual minutes are nullable, so a request whose figures were not worked out reads
        /// null, while MinutesCount and OverMinutes default to 0.
        /// </summary>
        public double? ActualMinutes { get; set; }

        public double? ActualMinutesMorning { get; set; }

        public double? ActualMinutesEvening { get; set; }

        public string OverTimeFromAttandance { get; set; }

        public string OverTimeToAttandance { get; set; }

        public string ShiftName { get; set; }

        public string ShiftFromTime { get; set; }

        public string ShiftToTime { get; set; }
    }
}
