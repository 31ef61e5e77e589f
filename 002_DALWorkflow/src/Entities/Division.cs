using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A division, the top organisational unit.
    /// </summary>
    [Table("Divisions")]
    public class Division
    {
        [Key]
        public string DivisionCode { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }
    }
}
