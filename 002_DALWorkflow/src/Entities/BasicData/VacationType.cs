using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities.BasicData
{
    /// <summary>
    /// A vacation type, the balance it is collected from (VacationCollectCode: 1 annual, 2 day
    /// off, 3 holiday, 4 other) and its rules.
    /// </summary>
    [Table("VacationType")]
    public class VacationType
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int VacationCode { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }

        public byte VacationCollectCode { get; set; }

        public double? MaximumDaysConsumedPerYear { get; set; }

        public double? HiringFromMonths { get; set; }

        /// <summary>
        /// 1 male only, 2 female only.
        /// </summary>
        public byte? GenderTypeCode { get; set; }

        /// <summary>
        /// 1 yearly, 2 one time, 3 two times.
        /// </summary>
        public byte? RepeatVacationTypeCode { get; set; }

        public int? RepeatVacationYearlyCount { get; set; }

        public byte? CalcVacationYearlyFromTypeCode { get; set; }

        public int? TheMaximumNumberOfDaysAtATime { get; set; }

        public int? MustRequestBeforeDays { get; set; }

        public int? MaxDaysPerMonth { get; set; }

        public bool ReplacementEmployeeRequired { get; set; }

        public bool CantAddRequestForEmpHaveFingerPrint { get; set; }

        public bool IsMissionPlace { get; set; }
    }
}
