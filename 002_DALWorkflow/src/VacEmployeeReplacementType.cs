namespace DAL.Workflow
{
    /// <summary>
    /// Which organisational unit of an employee a vacation replacement must share.
    /// </summary>
    public enum VacEmployeeReplacementType : byte
    {
        SameDivision = 1,
        SameDepartment = 2,
        SameSection = 3,
        SameLevelProject = 4,
        SameLevelDepartment4 = 5,
        SameLevelDepartment5 = 6,
        SameLevelDepartment6 = 7,
        SameLevelDepartment7 = 8,
        SameLevelDepartment8 = 9,
        SameLevelDepartment9 = 10
    }
}
