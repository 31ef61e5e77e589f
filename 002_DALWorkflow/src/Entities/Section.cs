/*
 * Maps a section lookup keyed by its string code, the target of the section navigations in move
 * and manpower-budget requests.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A section of a department.
    /// </summary>
    [Table("Sections")]
    public class Section
    {
        [Key]
        public string SectionCode { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }
    }
}
