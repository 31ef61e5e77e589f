namespace Models.Workflow.AdministrativeRequests.Dto
{
    /// <summary>
    /// The fields an overtime request's e-mail and push templates can name (@Model.X).
    /// </summary>
    public class OverTimeRequestFields : RequestSignatureFields
    {
        public string EmployeeName { get; set; }
        public string EmployeeNameAr { get; set; }
        public string DepartmentName { get; set; }
        public string DepartmentNameAr { get; set; }
        public string SectionName { get; set; }
        public string SectionNameAr { get; set; }
        public string TotalMinutes { get; set; }
        public string TotalHours { get; set; }
    }
}
