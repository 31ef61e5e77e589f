using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// An HR status of employees; HRActive marks the statuses of working employees.
    /// </summary>
    [Table("HRStatus")]
    public class HRStatus
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int HRStatusCode { get; set; }

        public bool HRActive { get; set; }
    }
}
