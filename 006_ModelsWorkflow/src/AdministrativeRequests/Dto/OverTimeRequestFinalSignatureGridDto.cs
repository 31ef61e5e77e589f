/*
 * Carries one row of a signer's pending final signatures on overtime requests as a flat set of
 * request, signature, employee and time values, with no logic of its own.
 */
using System;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    /// <summary>
    /// A row of a signer's pending final signatures.
    /// </summary>
    public class OverTimeRequestFinalSignatureGridDto
    {
        public long OverTimeRequestId { get; set; }

        public long OverTimeRequestFinalSignatureId { get; set; }

        /// <summary>
        /// Approved, FinalApproval and DepartmentApproval are byte codes rather than bools, so each
        /// can hold more than two states.
        /// </summary>
        public byte Approved { get; set; }

        public int EmployeeId { get; set; }

        public int EmployeeCode { get; set; }

        public string EmployeeName { get; set; }

        public byte FinalApproval { get; set; }

        public DateTime? RecordAddDate { get; set; }

        public byte DepartmentApproval { get; set; }

        public string DepartmentApprovalName { get; set; }

        public string SignatureComment { get; set; }

        public bool Closed { get; set; }

        public int MainType { get; set; }

        /// <summary>
        /// The minute values are nullable, so readers must tell a missing value from zero.
        /// </summary>
        public double? ActualMinutes { get; set; }

        public double? ActualMinutesEvening { get; set; }

        public double? ActualMinutesMorning { get; set; }

        public DateTime RequestDate { get; set; }

        public DateTime? RequestDateTo { get; set; }

        public byte OvertimeEffectCode { get; set; }

        public int? CostCenter { get; set; }

        public int StepNumber { get; set; }

        public string RequestReason { get; set; }
    }
}
