namespace SharedKernel.Global
{
    /// <summary>
    /// Which organisational unit of an employee a guarantor must share.
    /// </summary>
    public enum EmpGuarantorType : byte
    {
        Division = 1,
        Department = 2,
        Section = 3
    }
}
