using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A setting row; ConfigCategory groups the settings of one screen.
    /// </summary>
    [Table("ConfigParameter")]
    public class ConfigParameter
    {
        [Key]
        public string ConfigKey { get; set; }

        public string ConfigValue { get; set; }

        public int ConfigCategory { get; set; }
    }

    /// <summary>
    /// An employee's vacation due for one year: the opening balances (Open_Balanc annual, PYB2 day
    /// off, PYB3 holiday, PYB4 other) and the months of the year.
    /// </summary>
    [Table("VacationDue")]
    public class VacationDue
    {
        [Key]
        public int VacationDueId { get; set; }

        public int EmployeeCode { get; set; }

        public int VacYear { get; set; }

        public double? Open_Balanc { get; set; }

        public double? PYB2 { get; set; }

        public double? PYB3 { get; set; }

        public double? PYB4 { get; set; }

        public virtual ICollection<VacationDueMonth> Months { get; set; } = new List<VacationDueMonth>();
    }

    /// <summary>
    /// One month of a vacation due: what each balance earned, consumed and lost by discount.
    /// </summary>
    [Table("VacationDueMonth")]
    public class VacationDueMonth
    {
        [Key]
        public int VacationDueMonthId { get; set; }

        public int VacationDueId { get; set; }

        public int MonthNo { get; set; }

        public double? Annual { get; set; }

        public double? ConsumeAnnual { get; set; }

        public double? DiscountAnnual { get; set; }

        public double? Dayoff { get; set; }

        public double? ConsumeDayoff { get; set; }

        public double? DiscountDayoff { get; set; }

        public double? Holiday { get; set; }

        public double? ConsumeHoliday { get; set; }

        public double? Fourth { get; set; }

        public double? ConsumeFourth { get; set; }

        public double? DiscountFourth { get; set; }
    }

    /// <summary>
    /// An employee's balance of one collect type at the end of a month, and what the next month
    /// adds to it.
    /// </summary>
    [Table("EmployeeVacationBalance")]
    public class EmployeeVacationBalance
    {
        [Key]
        public int EmployeeVacationBalanceId { get; set; }

        public int EmployeeCode { get; set; }

        public byte VacationCollectCode { get; set; }

        public int BalanceYear { get; set; }

        public int BalanceMonth { get; set; }

        public double Balance { get; set; }

        public double MonthlyDue { get; set; }
    }

    /// <summary>
    /// An official holiday.
    /// </summary>
    [Table("Holidays")]
    public class Holiday
    {
        [Key]
        public DateTime HolidayDate { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// A month of the closing-months screen, closed or not.
    /// </summary>
    [Table("ClosingMonths")]
    public class ClosingMonth
    {
        [Key]
        public int ClosingMonthId { get; set; }

        public int ClosingYear { get; set; }

        public int MonthNo { get; set; }

        public bool IsClosed { get; set; }
    }
}
