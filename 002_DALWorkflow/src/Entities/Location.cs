using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A work location (a project or site).
    /// </summary>
    [Table("Location")]
    public class Location
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public byte LocationCode { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }
    }
}
