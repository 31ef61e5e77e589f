using System;
using Models.Workflow.BasicData.Dto;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    /// <summary>
    /// A final signature of an overtime request: the stored step, or the decision a signer saves
    /// with the figures worked out for it.
    /// </summary>
    public class OverTimeRequestFinalSignatureDto
    {
        public long? OverTimeRequestFinalSignatureId { get; set; }

        public long OverTimeRequestId { get; set; }

        public int StepNumber { get; set; }

        public int UserId { get; set; }

        public string UserName { get; set; }

        public byte Turn { get; set; }

        public byte Approved { get; set; }

        public string SignatureComment { get; set; }

        public DateTime? SignatureDate { get; set; }

        public string SignatureTime { get; set; }

        public string SignatureDateHijri { get; set; }

        public double? ActualMinutes { get; set; }

        public double? ActualMinutesMorning { get; set; }

        public double? ActualMinutesEvening { get; set; }

        public int OvertimeTypeCode { get; set; }

        public string OverTimeFromAttandance { get; set; }

        public string OverTimeToAttandance { get; set; }

        public int? CostCenter { get; set; }

        public byte? OvertimeEffectCode { get; set; }

        /// <summary>
        /// True when the signer saves from the pending list, where the minutes are worked out
        /// again and comments are enforced.
        /// </summary>
        public bool FromSaveIndex { get; set; }

        public SecurityUserDto UserCodeNavigation { get; set; }
    }
}
