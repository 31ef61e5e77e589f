/*
 * Maps one WF_RequestType row: its names, notification switches and whether signers must comment.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A workflow request type and how its requests notify and are signed.
    /// </summary>
    [Table("WF_RequestType")]
    public class WfRequestType
    {
        /// <summary>
        /// The database generates no value, so a new row needs its id set by the caller before
        /// saving.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int RequestTypeId { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }

        public byte DisplayUserName { get; set; }

        public bool SendEmailNotification { get; set; }

        public bool IsMobile { get; set; }

        public bool SignatureApprovedCommentMandatory { get; set; }

        public bool SignatureRefusedComentMandatory { get; set; }
    }
}
