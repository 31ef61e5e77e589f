using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.FingerAreas
{
    /// <summary>
    /// An attendance area: a polygon of points where GPS punches are accepted. ShortName is the
    /// machine number that payroll gets for its punches; AreaConditions is raw SQL that adds
    /// employees to the area.
    /// </summary>
    [Table("FingerArea")]
    public class FingerArea
    {
        [Key]
        public int FingerAreaCode { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }

        public string ShortName { get; set; }

        public bool IsVisible { get; set; }

        public int? FingerAreaRegionCode { get; set; }

        public string AreaConditions { get; set; }

        public int? CostCenter { get; set; }
    }
}
