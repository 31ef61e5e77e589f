using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// The name of a request or signature status (under procedure, approved, refused, ...).
    /// </summary>
    [Table("WF_RequestStatus")]
    public class WfRequestStatus
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public byte RequestStatusCode { get; set; }

        public string RequestStatusName { get; set; }

        public string RequestStatusNameEn { get; set; }
    }
}
