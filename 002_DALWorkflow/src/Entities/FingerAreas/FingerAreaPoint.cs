/*
 * Maps one corner of an area's polygon; the corners of an area share a FingerAreaCode, which links
 * them to FingerArea.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.FingerAreas
{
    /// <summary>
    /// A corner of an area's polygon.
    /// </summary>
    [Table("FingerAreaPoint")]
    public class FingerAreaPoint
    {
        [Key]
        public int FingerAreaPointCode { get; set; }

        public int FingerAreaCode { get; set; }

        /// <summary>
        /// Latitude and longitude are not nullable, so every corner has a position.
        /// </summary>
        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
