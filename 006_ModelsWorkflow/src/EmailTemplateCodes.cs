namespace Models.Workflow
{
    /// <summary>
    /// The codes of the request e-mail templates kept in the EmailTemplate table.
    /// </summary>
    public enum EmailTemplateCodes
    {
        ChangeSectionDepartmentRequestDefaultFlow = 1,
        ChangeSectionDepartmentRequestManagerFlow = 2,
        ChangeSectionDepartmentRequestDelegatedFlow = 3,
        ReimbursementRequestDefaultFlow = 4,
        ReimbursementRequestManagerFlow = 5,
        ReimbursementRequestDelegatedFlow = 6,
        ManpowerBudgetRequestDefaultFlow = 7,
        ManpowerBudgetRequestManagerFlow = 8,
        ManpowerBudgetRequestDelegatedFlow = 9,
        FingerAreaEmployeeRequestDefaultFlow = 10,
        FingerAreaEmployeeRequestManagerFlow = 11,
        FingerAreaEmployeeRequestDelegatedFlow = 12,
        RequestDeletedGeneric = 13,
        VacationRequestExecutionApproverRequired = 14
    }

    /// <summary>
    /// What an e-mail template's SubjectAppendCode appends to its subject.
    /// </summary>
    public enum SubjectAppendItems
    {
        Ar_Name = 1,
        En_Name = 2,
        EmpArabicName = Ar_Name,
        EmpEnglishName = En_Name,
        EmpArName = Ar_Name,
        EmpEngName = En_Name,
        VacTypeName = 3,
        VacTypeEngName = 4
    }

    /// <summary>
    /// The WF_RequestType ids of the master requests whose e-mails MasterRequestsAppService builds.
    /// </summary>
    public enum MasterRequestTypes
    {
        ChangeSectionDepartRequest = 40,
        ReimbursementRequest = 41,
        ManpowerBudgetRequest = 42,
        FingerAreaEmployeeRequest = 43
    }
}
