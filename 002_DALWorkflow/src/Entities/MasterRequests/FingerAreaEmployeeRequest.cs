/*
 * Maps the detail row of an area request, keyed by the code of its master request. Only that link
 * has a navigation, so the area, punch, unit and project codes are plain values.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// The detail of a request to put an employee on an attendance (finger) area.
    /// </summary>
    [Table("WF_FingerAreaEmployeeRequest")]
    public class FingerAreaEmployeeRequest
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int MasterRequestCode { get; set; }

        public int ScVacationRequestCode { get; set; }

        /// <summary>
        /// The two ScDefinition codes are nullable, but ScVacationRequestCode is not.
        /// </summary>
        public int? ScDefinition_FingerAreaCode { get; set; }

        public int? ScDefinition_to_FingerAreaCode { get; set; }

        public int EmployeeCode { get; set; }

        public string Comments { get; set; }

        public bool Active { get; set; }

        public int? FingerAreaCode { get; set; }

        /// <summary>
        /// Refers to a punch in FingerAreaCheckPointLog by its code.
        /// </summary>
        public int? FingerAreaCheckPointLogCode { get; set; }

        public int? UnitCode { get; set; }

        public int? ProjectCode { get; set; }

        [ForeignKey(nameof(MasterRequestCode))]
        public virtual WfMasterRequest MasterRequestCodeNavigation { get; set; }
    }
}
