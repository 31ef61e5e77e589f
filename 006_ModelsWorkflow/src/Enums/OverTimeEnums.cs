namespace WorkFlow.Enums
{
    /// <summary>
    /// Request types, as WF_RequestType.RequestTypeId keeps them (the codes of RequestTipeId).
    /// </summary>
    public enum RequestTypeEnum
    {
        OverTimeRequest = 11,
        LeaveResumptionRequest = 34
    }

    /// <summary>
    /// The status of a request or of a decision on it.
    /// </summary>
    public enum RequestStatusEnum
    {
        UnderProcedure = 0,
        Approved = 1,
        Refused = 2,
        Hesitated = 3,
        Inverse = 4
    }

    /// <summary>
    /// Codes of the push templates (MobileNotificationTemplate.NotificationTemplateCode).
    /// </summary>
    public enum NotificationTemplateEnum
    {
        RequestApprovedFinal = 1,
        RequestRefusedFinal = 2,
        OverTimeRequestFinal = 30,
        OverTimeRequestFinalApproved = 31,
        OverTimeRequestFinalRefused = 32
    }

    /// <summary>
    /// Overtime types whose factors price the morning and evening parts of a type 11 request;
    /// they are the morning and afternoon bands (Utility.OverTime).
    /// </summary>
    public enum OvertimeTypeEnum
    {
        Morning_Cost = 1,
        Evening_Cost = 2
    }

    /// <summary>
    /// What an overtime request depends on besides attendance; 0 is nothing.
    /// </summary>
    public enum OverTimeRequesDependOnEnum
    {
        Vacation = 1,
        Permission = 2
    }

    /// <summary>
    /// How the overtime is paid when not in money: as worker days or hours of balance.
    /// </summary>
    public enum OverTimeRequestEffectEnum
    {
        WorkerDays = 2,
        WorkerHours = 3
    }

    /// <summary>
    /// Salary bands (SalaryItem.BandCode).
    /// </summary>
    public enum HRDisclosureCode
    {
        BasicSalary = 1
    }

    /// <summary>
    /// User types that a track names, relative to a request's employee.
    /// </summary>
    public enum UserTypes
    {
        PersonnelSupervisor = 15
    }

    /// <summary>
    /// Codes of the overtime request e-mail templates (EmailTemplate.EmailTemplateCode).
    /// </summary>
    public enum EmailTemplateItems
    {
        NewOverTimeRequest = 30,
        OverTimeRequestApproved = 31,
        OverTimeRequestRefused = 32
    }
}
