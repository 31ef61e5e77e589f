namespace Models.Workflow.BasicData.Dto
{
    /// <summary>
    /// The employee as a request screen shows him.
    /// </summary>
    public class EmployeeInfoOutPutDto
    {
        public int EmployeeCode { get; set; }

        public string English_Name { get; set; }

        public string Arabic_Name { get; set; }

        public string DepartmentName { get; set; }

        public string SectionName { get; set; }

        public string PositionName { get; set; }
    }
}
