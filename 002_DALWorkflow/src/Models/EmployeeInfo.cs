/*
 * Holds data only, with no logic. Every value except EmployeeCode and OutofattendanceMachine is
 * nullable or a string, so an absent value can stay null rather than read as zero.
 */
using System;

namespace DAL.Workflow.Models
{
    /// <summary>
    /// An employee with the names of his units, position, level, location and manager, as the
    /// GetEmployeeInfo queries select them; Name and the other unprefixed names are in the
    /// language asked for.
    /// </summary>
    public class EmployeeInfo
    {
        public int EmployeeCode { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// These fixed-language names sit beside Name, so a caller can show either language
        /// regardless of the one asked for.
        /// </summary>
        public string English_Name { get; set; }

        public string Arabic_Name { get; set; }

        public byte? LevelCode { get; set; }

        public string LevelName { get; set; }

        public string DepartmentName { get; set; }

        public string DepartmentNameEn { get; set; }

        public string DepartmentNameAr { get; set; }

        public string SectionName { get; set; }

        public string SectionNameEn { get; set; }

        public string SectionNameAr { get; set; }

        public string GeneralTypeName { get; set; }

        public string CostCenterName { get; set; }

        /// <summary>
        /// BirthDate and the other dates are nullable, so check HasValue before doing date
        /// arithmetic.
        /// </summary>
        public DateTime? BirthDate { get; set; }

        public string PositionName { get; set; }

        public string PositionNameAr { get; set; }

        public string DirectManagerName { get; set; }

        public string DirectManagerNameAr { get; set; }

        public DateTime? HiringDate { get; set; }

        /// <summary>
        /// This is text, not a date: the Hijri form of HiringDate is kept as a separate string.
        /// </summary>
        public string HiringDateHijri { get; set; }

        public string LocationName { get; set; }

        public string DivisionName { get; set; }

        public string NationalityName { get; set; }

        public string SectionCode { get; set; }

        public string DepartmentCode { get; set; }

        public string DivisionCode { get; set; }

        public int? BankCode { get; set; }

        /// <summary>
        /// Location and general type codes are bytes, matching the byte? that
        /// GetEmployeeLocationCode returns.
        /// </summary>
        public byte? LocationCode { get; set; }

        public byte? GeneralTypeCode { get; set; }

        public int? CostCenter { get; set; }

        public string PositionCode { get; set; }

        public double? TotalSalary { get; set; }

        /// <summary>
        /// A nullable bool with no named meaning for true or false here; GetEmployeeGender returns
        /// the same type.
        /// </summary>
        public bool? Sex { get; set; }

        public string Mobile { get; set; }

        public string ResidenceNumber { get; set; }

        public byte? ContractCode { get; set; }

        public DateTime? ContractDate { get; set; }

        public DateTime? ContractExpireDate { get; set; }

        public string ContractExpireDateHijri { get; set; }

        /// <summary>
        /// A plain bool, so a missing value reads as false.
        /// </summary>
        public bool OutofattendanceMachine { get; set; }

        public DateTime? ResidenceExpireDate { get; set; }

        public string ResidenceExpireDateHijri { get; set; }

        public DateTime? LastStartDate { get; set; }

        public string LastStartDateHijri { get; set; }

        public string EMail { get; set; }

        /// <summary>
        /// Nullable, since an employee need not have a user id.
        /// </summary>
        public int? UserId { get; set; }
    }
}
