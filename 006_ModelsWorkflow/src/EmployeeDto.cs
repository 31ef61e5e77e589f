namespace Models.Workflow
{
    /// <summary>
    /// An employee as the request services address and name them.
    /// </summary>
    public class EmployeeDto
    {
        public int EmployeeCode { get; set; }

        public string English_Name { get; set; }

        public string Arabic_Name { get; set; }

        public string EMail { get; set; }
    }
}
