using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.FingerAreas
{
    /// <summary>
    /// An employee put in an area directly.
    /// </summary>
    [Table("FingerAreaEmployee")]
    public class FingerAreaEmployee
    {
        [Key]
        public int FingerAreaEmployeeCode { get; set; }

        public int EmployeeCode { get; set; }

        public int FingerAreaCode { get; set; }
    }
}
