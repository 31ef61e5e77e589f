/*
 * Maps a task with English and Arabic names. FingerAreaLogTask refers to it by PositionTasksCode
 * to record the tasks done during a project log.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.FingerAreas
{
    /// <summary>
    /// A task of a position.
    /// </summary>
    [Table("PositionTasks")]
    public class PositionTask
    {
        [Key]
        public int PositionTasksCode { get; set; }

        public string TaskName { get; set; }

        public string TaskArabicName { get; set; }
    }
}
