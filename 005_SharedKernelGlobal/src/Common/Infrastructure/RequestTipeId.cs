/*
 * Numbers the request types from 1 to 33 with no gaps. Each value is written out, so a conversion
 * to int yields it whatever the member order, and changing one changes every place that converts
 * it.
 */
namespace SharedKernel.Common.Infrastructure
{
    /// <summary>
    /// Request types that HeaderData.GetSystemMenuCode turns into system menu codes.
    /// </summary>
    public enum RequestTipeId
    {
        /// <summary>
        /// Starting at 1 leaves 0, the enum's default, without a named member.
        /// </summary>
        TimeAttendance = 1,
        RemoteDevice = 2,
        PersonalNotifications = 3,
        Bounce = 4,
        UserVoucher = 5,
        MonthlyAllowance = 6,
        Deduction = 7,
        GradeAllowance = 8,
        VacationRequest = 9,
        EmployeeMission = 10,
        Overtime = 11,
        EmployeePermission = 12,
        Loan = 13,
        Penalty = 14,
        SalaryEffects = 15,
        CostAllocation = 16,
        AttendanceOverWrite = 17,
        AttendanceByDevice = 18,
        PenaltyAcknowledgment = 19,
        CreateIndividualRenewalCard = 20,
        CreateGroupRenewalCard = 21,
        EmployeeEditAccount = 22,
        ClosingPayroll = 23,
        ClosingTimeAttendance = 24,
        EmployeeFilesNew = 25,
        ResignationSettlement = 26,
        ClearanceForm = 27,
        ContractualExceptions = 28,
        Appointment = 29,
        NewEmployeeRequests = 30,
        PoolsRequestes = 31,
        TransferSalaryRequest = 32,
        InsuranceCoverage = 33
    }
}
