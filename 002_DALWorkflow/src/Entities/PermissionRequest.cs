using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// An employee's permission to be away for a window of the day.
    /// </summary>
    [Table("WF_PermissionRequest")]
    public class PermissionRequest
    {
        [Key]
        public long PermissionRequestId { get; set; }

        public int EmployeeId { get; set; }

        public DateTime RequestDate { get; set; }

        public TimeSpan TimeFrom { get; set; }

        public TimeSpan TimeTo { get; set; }
    }
}
