using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.FingerAreas
{
    /// <summary>
    /// A region that groups areas.
    /// </summary>
    [Table("FingerAreaRegion")]
    public class FingerAreaRegion
    {
        [Key]
        public int FingerAreaRegionCode { get; set; }
    }
}
