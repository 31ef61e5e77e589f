/*
 * Maps a general-type lookup keyed by a byte code that the caller supplies, matching the byte?
 * GeneralTypeCode on Employee.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A general type of employee.
    /// </summary>
    [Table("GeneralTypes")]
    public class GeneralType
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public byte GeneralTypeCode { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }
    }
}
