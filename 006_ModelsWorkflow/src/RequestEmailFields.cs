namespace Models.Workflow
{
    /// <summary>
    /// The fields that a change-section/department request's Razor e-mail template reads as Model.
    /// </summary>
    public class ChangeSectionDepartRequestFields
    {
        public string OldDivisionAr { get; set; }
        public string OldDivisionEn { get; set; }
        public string NewDivisionAr { get; set; }
        public string NewDivisionEn { get; set; }
        public string OldDepartmentAr { get; set; }
        public string OldDepartmentEn { get; set; }
        public string NewDepartmentAr { get; set; }
        public string NewDepartmentEn { get; set; }
        public string SectionNameAr { get; set; }
        public string SectionNameEn { get; set; }
        public string RequestDate { get; set; }
        public string SignatoryName { get; set; }
        public string SignatoryNameAr { get; set; }
        public string ReceiverUserNameAr { get; set; }
        public string ReceiverUserNameEn { get; set; }
    }

    /// <summary>
    /// The request date, signatory, receivers and signature link that the request templates share.
    /// </summary>
    public class RequestSignatureFields
    {
        public string RequestDate { get; set; }
        public string SignatoryName { get; set; }
        public string SignatoryNameAr { get; set; }
        public string ReceiverUserNameAr { get; set; }
        public string ReceiverUserNameEn { get; set; }
        public string SignatureLink { get; set; }
    }

    /// <summary>
    /// The fields that a reimbursement request's Razor e-mail template reads as Model.
    /// </summary>
    public class ReimbursementRequestFields : RequestSignatureFields
    {
        public string MemberNumber { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeNameAr { get; set; }
        public string DepartmentName { get; set; }
        public string DepartmentNameAr { get; set; }
        public string SectionName { get; set; }
        public string SectionNameAr { get; set; }
        public string PositionName { get; set; }
        public string PositionNameAr { get; set; }
        public string EmployeeCode { get; set; }
    }

    /// <summary>
    /// The fields that a manpower-budget request's Razor e-mail template reads as Model.
    /// </summary>
    public class ManpowerBudgetRequestFields : RequestSignatureFields
    {
        public string Period { get; set; }
        public string PYear { get; set; }
        public string SectionName { get; set; }
        public string SectionNameAr { get; set; }
    }

    /// <summary>
    /// The fields that a finger-area employee request's Razor e-mail template reads as Model.
    /// </summary>
    public class FingerAreaEmployeeRequestFields : RequestSignatureFields
    {
        public string FingerAreaCode { get; set; }
        public string FingerAreaCheckPointLogCode { get; set; }
        public string UnitCode { get; set; }
        public string ProjectCode { get; set; }
    }

    /// <summary>
    /// The fields that the deleted-request Razor e-mail template reads as Model.
    /// </summary>
    public class DeletedRequestFields
    {
        public string RequestTypeName { get; set; }
        public string RequestTypeNameEn { get; set; }
        public string RequestDate { get; set; }
    }
}
