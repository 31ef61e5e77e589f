/*
 * Maps a unit of a project. FingerAreaProjectCode matches
 * FingerAreaProject.FingerAreaProjectsCode, even though the two names are spelled differently.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.FingerAreas
{
    /// <summary>
    /// A unit of a project.
    /// </summary>
    [Table("FingerAreaUnits")]
    public class FingerAreaUnit
    {
        [Key]
        public int FingerAreaUnitCode { get; set; }

        public int FingerAreaProjectCode { get; set; }

        /// <summary>
        /// UnitCode and UnitNumber are free strings; the key is FingerAreaUnitCode.
        /// </summary>
        public string UnitCode { get; set; }

        public string UnitNumber { get; set; }
    }
}
