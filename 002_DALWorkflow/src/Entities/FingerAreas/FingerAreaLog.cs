using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.FingerAreas
{
    /// <summary>
    /// A project log, opened by a login punch and closed by a logout punch.
    /// </summary>
    [Table("FingerAreaLogs")]
    public class FingerAreaLog
    {
        [Key]
        public int FingerAreaLogId { get; set; }

        public int LoginId { get; set; }

        public int? LogoutId { get; set; }

        public int? FingerAreaProjectsCode { get; set; }

        public int? FingerAreaUnitCode { get; set; }
    }
}
