/*
 * Maps the detail row of a move request, which shares its key with the master request it belongs
 * to. Each code has a navigation declared through ForeignKey, so the section and the old and new
 * department and division can be loaded together with the row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// The detail of a request to move to another section, department or division.
    /// </summary>
    [Table("WF_ChangeSectionDepartRequest")]
    public class ChangeSectionDepartRequest
    {
        /// <summary>
        /// This key is not generated. It must be the MasterRequestCode of an existing master
        /// request row, which makes this row a one-to-one detail.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int MasterRequestCode { get; set; }

        public string SectionCode { get; set; }

        public string OldDepartmentCode { get; set; }

        public string NewDepartmentCode { get; set; }

        public string OldDivisionCode { get; set; }

        public string NewDivisionCode { get; set; }

        /// <summary>
        /// This navigation pairs with the ChangeSectionDepartRequest property on WfMasterRequest.
        /// </summary>
        [ForeignKey(nameof(MasterRequestCode))]
        public virtual WfMasterRequest MasterRequestCodeNavigation { get; set; }

        [ForeignKey(nameof(SectionCode))]
        public virtual Section SectionCodeNavigation { get; set; }

        [ForeignKey(nameof(OldDepartmentCode))]
        public virtual Department OldDepartmentCodeNavigation { get; set; }

        [ForeignKey(nameof(NewDepartmentCode))]
        public virtual Department NewDepartmentCodeNavigation { get; set; }

        [ForeignKey(nameof(OldDivisionCode))]
        public virtual Division OldDivisionCodeNavigation { get; set; }

        [ForeignKey(nameof(NewDivisionCode))]
        public virtual Division NewDivisionCodeNavigation { get; set; }
    }
}
