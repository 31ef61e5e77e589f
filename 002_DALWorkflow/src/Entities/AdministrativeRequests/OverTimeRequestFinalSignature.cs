using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>
    /// One step of an overtime request's final approval: the signer, the turn (0 pending, 1 acted
    /// on, 2 not yet this signer's turn), the decision and the actual minutes approved.
    /// </summary>
    [Table("WF_OverTimeRequestFinalSignature")]
    public class OverTimeRequestFinalSignature
    {
        [Key]
        public long OverTimeRequestFinalSignatureId { get; set; }

        public long OverTimeRequestId { get; set; }

        public int StepNumber { get; set; }

        public int UserId { get; set; }

        public byte Turn { get; set; }

        public byte Approved { get; set; }

        public string SignatureComment { get; set; }

        public DateTime? SignatureDate { get; set; }

        public string SignatureTime { get; set; }

        public string SignatureDateHijri { get; set; }

        public double? ActualMinutes { get; set; }

        public double? ActualMinutesMorning { get; set; }

        public double? ActualMinutesEvening { get; set; }

        [ForeignKey(nameof(OverTimeRequestId))]
        public virtual OverTimeRequest OverTimeRequestCodeNavigation { get; set; }

        [ForeignKey(nameof(UserId))]
        public virtual SecurityUser UserCodeNavigation { get; set; }
    }
}
