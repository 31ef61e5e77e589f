using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.FingerAreas
{
    /// <summary>
    /// A task done during a project log.
    /// </summary>
    [Table("FingerAreaLogTasks")]
    [PrimaryKey(nameof(FingerAreaLogId), nameof(PositionTasksCode))]
    public class FingerAreaLogTask
    {
        public int FingerAreaLogId { get; set; }

        public int PositionTasksCode { get; set; }
    }
}
