/*
 * Maps the detail row of a reimbursement request. It shares its key with the master request and is
 * reached through WfMasterRequest.ReimbursementRequest.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// The detail of a medical reimbursement request.
    /// </summary>
    [Table("WF_ReimbursementRequest")]
    public class ReimbursementRequest
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int MasterRequestCode { get; set; }

        /// <summary>
        /// The institution and the member number are plain strings, with no length limit declared.
        /// </summary>
        public string MedicalInstitution { get; set; }

        public string MemberNumber { get; set; }

        [ForeignKey(nameof(MasterRequestCode))]
        public virtual WfMasterRequest MasterRequestCodeNavigation { get; set; }
    }
}
