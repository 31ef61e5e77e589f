using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.FingerAreas
{
    /// <summary>
    /// A project worked on in areas; only active projects are offered.
    /// </summary>
    [Table("FingerAreaProjects")]
    public class FingerAreaProject
    {
        [Key]
        public int FingerAreaProjectsCode { get; set; }

        public string ProjectCode { get; set; }

        public string Name { get; set; }

        public string ArabicName { get; set; }

        public bool IsActive { get; set; }
    }
}
