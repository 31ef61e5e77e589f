namespace Models.Workflow.AttendanceRequests.Dto
{
    /// <summary>
    /// An employee's four balances, the estimate after the request's lines, hiring date and
    /// position.
    /// </summary>
    public class EmployeeDetailsAndVacationBalance
    {
        public double Anual { get; set; }
        public double DayOff { get; set; }
        public double Holiday { get; set; }
        public double Other { get; set; }
        public double AnualAfter { get; set; }
        public double DayOffAfter { get; set; }
        public double HolidayAfter { get; set; }
        public double OtherAfter { get; set; }
        public string HiringDate { get; set; }
        public string HiringDateHijri { get; set; }
        public string Position_ArabicName { get; set; }
        public string Position_Name { get; set; }
        public bool ShowEstimatedBalance { get; set; }
    }

    /// <summary>
    /// The balance a vacation type is collected from.
    /// </summary>
    public class EmployeeVacationBalanceByTypeDto
    {
        public double Balance { get; set; }

        public int VacationCollectCode { get; set; }
    }

    /// <summary>
    /// An employee's four balances and pending days, their shown totals, and where the employee
    /// works.
    /// </summary>
    public class EmployeeInfoAndVacationBalanceDto
    {
        public double Annual { get; set; }
        public double DayOff { get; set; }
        public double Holiday { get; set; }
        public double Other { get; set; }
        public double TotalVacationsBalance { get; set; }
        public double PendingAnnual { get; set; }
        public double PendingDayOff { get; set; }
        public double PendingHoliday { get; set; }
        public double PendingOther { get; set; }
        public double TotalPendingVacationsBalance { get; set; }
        public string PositionName { get; set; }
        public string Position { get; set; }
        public string LocationName { get; set; }
        public string DivisionName { get; set; }
        public string DepartmentName { get; set; }
        public string SectionName { get; set; }
        public string HiringDateString { get; set; }
        public string HiringDateHijri { get; set; }
    }
}
