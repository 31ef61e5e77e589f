/*
 * Maps a nationality lookup keyed by an int code, the kind of code held in
 * Employee.NationalityCode.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A nationality.
    /// </summary>
    [Table("Nationality")]
    public class Nationality
    {
        /// <summary>
        /// The database does not generate this key, so every insert must set the code.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int NationalityCode { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }
    }
}
