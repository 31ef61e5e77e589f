namespace Models.Workflow
{
    /// <summary>
    /// Request types of the vacation requests (WF_RequestType.RequestTypeId).
    /// </summary>
    public enum WfRequestTypeEnum
    {
        Vacation = 9,
        CombinedVacationsRequest = 38
    }

    /// <summary>
    /// The same request types under the names the notifications use.
    /// </summary>
    public enum EnumRequestType
    {
        Combined_Vacations = (int)WfRequestTypeEnum.CombinedVacationsRequest
    }

    public enum NotificationTemplateCodes
    {
        SignatureRequiredVacationNotification = 1
    }

    public enum EnumNotificationType
    {
        EmployeeRequest = 2
    }

    public enum EnumRequestStatus
    {
        Running = 0
    }

    /// <summary>
    /// The balance a vacation type is collected from (VacationType.VacationCollectCode).
    /// </summary>
    public enum VacationCollectType
    {
        Anual = 1,
        DayOff = 2,
        Holiday = 3,
        Other = 4
    }

    /// <summary>
    /// Where balances are read from (the WFVacationBalanceSource setting).
    /// </summary>
    public enum VacationBalanceSource
    {
        FromEmpVacationDue = 1,
        FromVacationBalance = 2
    }
}
