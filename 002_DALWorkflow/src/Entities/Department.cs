/*
 * Maps a department lookup row keyed by its string code, which ChangeSectionDepartRequest uses for
 * both the old and the new department.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A department.
    /// </summary>
    [Table("Departments")]
    public class Department
    {
        [Key]
        public string DepartmentCode { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }
    }
}
