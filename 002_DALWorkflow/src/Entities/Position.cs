/*
 * Maps a position lookup keyed by its string code, which Employee.PositionCode holds.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A job position.
    /// </summary>
    [Table("Positions")]
    public class Position
    {
        [Key]
        public string PositionCode { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Maps to the Arabic_Name column, as Employee.ArabicName does.
        /// </summary>
        [Column("Arabic_Name")]
        public string ArabicName { get; set; }
    }
}
