/*
 * Maps a cost-centre lookup row; its code is supplied by the caller, not generated by the
 * database.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A cost centre.
    /// </summary>
    [Table("CostCenter")]
    public class CostCenter
    {
        /// <summary>
        /// The column is named CostCenter, although the property is named CostCenterCode.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("CostCenter")]
        public int CostCenterCode { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }
    }
}
