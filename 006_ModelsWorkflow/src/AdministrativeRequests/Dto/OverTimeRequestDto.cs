/*
 * A plain property bag with no logic: required values use value types and optional ones nullable
 * types.
 */
using System;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    /// <summary>
    /// An overtime request as the services read and change it.
    /// </summary>
    public class OverTimeRequestDto
    {
        public long? OverTimeRequestId { get; set; }

        public int EmployeeId { get; set; }

        public DateTime RequestDate { get; set; }

        public DateTime? RequestDateTo { get; set; }

        /// <summary>
        /// TimeFrom and TimeTo are spans kept apart from RequestDate, and IsNextDay is a separate
        /// flag the DTO does not apply to them.
        /// </summary>
        public TimeSpan TimeFrom { get; set; }

        public TimeSpan TimeTo { get; set; }

        public bool IsNextDay { get; set; }

        /// <summary>
        /// MinutesCount is a plain double that reads 0 when unset, while the derived counts, hours
        /// and Cost below are nullable and read null.
        /// </summary>
        public double MinutesCount { get; set; }

        public double? MinutesCountAfterFactor { get; set; }

        public double? HoursCount { get; set; }

        public double? HoursCountAfterFactor { get; set; }

        public double? Cost { get; set; }

        public int? OvertimeTypeCode { get; set; }

        public byte DependOn { get; set; }

        public long? PermissionRequestId { get; set; }

        public int? CostCenter { get; set; }

        public byte? OvertimeEffectCode { get; set; }

        public bool UpdatedFromFinal { get; set; }

        public byte FinalApproval { get; set; }

        public int? FinalApprovalTrackCode { get; set; }

        public int RecordAddBy { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// The attached file's content (base64), read from the attachment store.
        /// </summary>
        public string FileContent { get; set; }
    }
}
