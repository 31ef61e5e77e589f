/*
 * Maps one corner of a region's outline; corners are grouped by FingerAreaRegionCode, which refers
 * to FingerAreaRegion.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.FingerAreas
{
    /// <summary>
    /// A corner of a region's outline.
    /// </summary>
    [Table("FingerAreaRegionPoint")]
    public class FingerAreaRegionPoint
    {
        [Key]
        public int FingerAreaRegionPointCode { get; set; }

        public int FingerAreaRegionCode { get; set; }

        /// <summary>
        /// Unlike the coordinates of a punch, these are not nullable.
        /// </summary>
        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
