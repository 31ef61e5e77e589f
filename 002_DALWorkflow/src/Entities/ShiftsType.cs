using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A work shift. Time type 1 has fixed times ("HH:mm"); time type 2 starts at the clock-in and
    /// lasts WorkingHours.
    /// </summary>
    [Table("ShiftsType")]
    public class ShiftsType
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ShiftCode { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }

        public int ShiftTimeTypeCode { get; set; }

        public string ShiftTimeFrom { get; set; }

        public string ShiftTimeTo { get; set; }

        public double? WorkingHours { get; set; }

        public bool IgnoreMinutesBeforeTimeIn { get; set; }
    }
}
