/*
 * Maps one row of WF_OverTimeRequest, with navigations to the employee, the department approval
 * status, the track and the final signature rows; the context's OverTimeRequests set reads and
 * writes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>
    /// An employee's overtime request: the window and minutes asked for, the type and effect, the
    /// cost worked out at the final signature, and the state of its department and final approval.
    /// </summary>
    [Table("WF_OverTimeRequest")]
    public class OverTimeRequest
    {
        /// <summary>
        /// A long key without DatabaseGenerated, so by EF convention the database generates it on
        /// insert, unlike OvertimeType's key, which is marked None.
        /// </summary>
        [Key]
        public long OverTimeRequestId { get; set; }

        public int EmployeeId { get; set; }

        public DateTime RequestDate { get; set; }

        public DateTime? RequestDateTo { get; set; }

        /// <summary>
        /// On SQLite, WorkflowContext stores these TimeSpan columns as text, so comparisons there
        /// are made on strings.
        /// </summary>
        public TimeSpan TimeFrom { get; set; }

        public TimeSpan TimeTo { get; set; }

        public bool IsNextDay { get; set; }

        public double MinutesCount { get; set; }

        public double? MinutesCountAfterFactor { get; set; }

        public double? HoursCount { get; set; }

        public double? HoursCountAfterFactor { get; set; }

        /// <summary>
        /// A double, not a decimal, so the SQLite decimal conversion in WorkflowContext does not
        /// apply to it.
        /// </summary>
        public double? Cost { get; set; }

        public int? OvertimeTypeCode { get; set; }

        /// <summary>
        /// 0, or the leave or permission the overtime depends on (OverTimeRequesDependOnEnum).
        /// </summary>
        public byte DependOn { get; set; }

        public long? PermissionRequestId { get; set; }

        public int? CostCenter { get; set; }

        public byte? OvertimeEffectCode { get; set; }

        public bool UpdatedFromFinal { get; set; }

        public int MainType { get; set; }

        public string RequestReason { get; set; }

        public string FileName { get; set; }

        public int? TrackCode { get; set; }

        /// <summary>
        /// A byte foreign key to WfRequestStatus through the navigation below, so each value needs
        /// a matching status row.
        /// </summary>
        public byte DepartmentApproval { get; set; }

        /// <summary>
        /// Unlike TrackCode, this has no navigation, and FinalApproval below is a plain byte with
        /// no status key.
        /// </summary>
        public int? FinalApprovalTrackCode { get; set; }

        public byte FinalApproval { get; set; }

        public bool? Closed { get; set; }

        public int RecordAddBy { get; set; }

        public DateTime? RecordAddDate { get; set; }

        [ForeignKey(nameof(EmployeeId))]
        public virtual Employee EmployeeCodeNavigation { get; set; }

        [ForeignKey(nameof(DepartmentApproval))]
        public virtual WfRequestStatus WfRequestStatus { get; set; }

        [ForeignKey(nameof(TrackCode))]
        public virtual Track TrackCodeNavigation { get; set; }

        /// <summary>
        /// InverseProperty pairs this collection with OverTimeRequestCodeNavigation, so EF builds
        /// one relation on OverTimeRequestId rather than two.
        /// </summary>
        [InverseProperty(nameof(OverTimeRequestFinalSignature.OverTimeRequestCodeNavigation))]
        public virtual ICollection<OverTimeRequestFinalSignature> WfOverTimeRequestFinalSignatures { get; set; }
    }
}
