namespace DAL.Workflow.Models
{
    /// <summary>
    /// One salary band of an employee, as the Emp_GetEmployeeSalaryDetails procedure returns it.
    /// </summary>
    public class SalaryItem
    {
        public byte BandCode { get; set; }

        public double? Amount { get; set; }

        public string BasisNameAr { get; set; }

        public string BasisNameEn { get; set; }

        public double? ItemValue { get; set; }

        public double? NewItemValue { get; set; }

        public string ItemName { get; set; }
    }
}
