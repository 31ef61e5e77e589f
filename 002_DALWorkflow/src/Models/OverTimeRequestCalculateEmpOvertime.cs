using System;

namespace DAL.Workflow.Models
{
    /// <summary>
    /// An overtime request that reached its final approval, as the employees' final calculation
    /// starts from it.
    /// </summary>
    public class OverTimeRequestCalculateEmpOvertime
    {
        public long OverTimeRequestId { get; set; }

        public int EmployeeId { get; set; }

        public string EmployeeName { get; set; }

        public DateTime RequestDate { get; set; }

        public int? OvertimeTypeCode { get; set; }

        public byte DependOn { get; set; }

        public double MinutesCount { get; set; }
    }
}
