namespace Models.Workflow.Enums
{
    /// <summary>
    /// The collect types of VacationCollectType under the names of the balance calculation.
    /// </summary>
    public enum EmployeeVacationTypes
    {
        Annual = (int)VacationCollectType.Anual,
        Dayoff = (int)VacationCollectType.DayOff,
        Holiday = (int)VacationCollectType.Holiday,
        Other = (int)VacationCollectType.Other
    }

    /// <summary>
    /// The balance sources of VacationBalanceSource under the names of the balance calculation.
    /// </summary>
    public enum VcoationDueOrVacationBalance
    {
        VacationDue = (int)VacationBalanceSource.FromEmpVacationDue,
        VacationBalance = (int)VacationBalanceSource.FromVacationBalance
    }

    public enum ConfigParametersCategory
    {
        VacationParameters = 1
    }

    /// <summary>
    /// The date a balance is taken at (the VacBalanceCalcPeriod settings): the start or end of
    /// the vacation, the last closed month, the current month or the end-of-year month.
    /// </summary>
    public enum EmployeeVacationBalanceCalcPeriod
    {
        BeginningPeriod = 1,
        BeginningPeriod_FromCalender = 2,
        BeginningPeriod_FromBalance = 3,
        BeginningPeriod_FromBalance_Fourth = 4,
        EndPeriod = 5,
        EndPeriod_FromEndYearCalender = 6,
        EndPeriod_FromBalance = 7,
        EndPeriod_FromBalance_Fourth = 8,
        CurrentClosingPeriod = 9,
        CurrentClosingPeriod_FromCalender = 10,
        CurrentClosingPeriod_FromBalance = 11,
        CurrentClosingPeriod_FromBalance_Fourth = 12,
        CurrentClosingPeriod_FromClosingPeriodConfigScreen = 13,
        CurrentMonth = 14,
        CurrentMonth_FromCalender = 15,
        CurrentMonth_FromBalance = 16,
        CurrentMonth_FromBalance_Fourth = 17,
        EndYearMonth = 18,
        EndYearMonth_FromCalender = 19,
        EndYearMonth_FromBalance = 20,
        EndYearMonth_FromBalance_Fourth = 21
    }
}
