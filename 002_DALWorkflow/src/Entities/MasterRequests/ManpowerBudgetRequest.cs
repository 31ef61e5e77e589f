/*
 * Maps the detail row of a manpower-budget request, keyed by its master request's code, with
 * navigations to both the master request and the section.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// The detail of a section's manpower-budget request for a period of a year.
    /// </summary>
    [Table("WF_ManpowerBudgetRequest")]
    public class ManpowerBudgetRequest
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int MasterRequestCode { get; set; }

        /// <summary>
        /// RoomNo is a byte, so it ranges from 0 to 255.
        /// </summary>
        public byte RoomNo { get; set; }

        public string CategoryContract { get; set; }

        public string ContractTimeType { get; set; }

        public string SectionCode { get; set; }

        public bool IsAdditionalRequest { get; set; }

        /// <summary>
        /// Period is a byte and PYear is an int; together they name a period of one year.
        /// </summary>
        public byte Period { get; set; }

        public int PYear { get; set; }

        [ForeignKey(nameof(MasterRequestCode))]
        public virtual WfMasterRequest MasterRequestCodeNavigation { get; set; }

        [ForeignKey(nameof(SectionCode))]
        public virtual Section SectionCodeNavigation { get; set; }
    }
}
