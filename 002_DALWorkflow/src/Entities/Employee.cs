/*
 * Maps an employee row for Entity Framework Core, keyed by a code that the caller supplies. The
 * organisational, position, level, location and type codes are plain values with no navigation
 * declared, so related names must be looked up separately. SecurityUsers is the only navigation,
 * and it is filled from SecurityUser.EmployeeCode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// An employee with his organisational units, position, contract and HR status.
    /// </summary>
    [Table("Employees")]
    public class Employee
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int EmployeeCode { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// ArabicName maps to the Arabic_Name column, which the other lookups expose under that
        /// name.
        /// </summary>
        [Column("Arabic_Name")]
        public string ArabicName { get; set; }

        public string EMail { get; set; }

        public string Mobile { get; set; }

        public bool? Sex { get; set; }

        public DateTime? BirthDate { get; set; }

        public int? NationalityCode { get; set; }

        public DateTime? HiringDate { get; set; }

        public string HiringDateHijri { get; set; }

        /// <summary>
        /// The division, department, section and position codes are strings, matching the string
        /// keys of Division, Department, Section and Position.
        /// </summary>
        public string DivisionCode { get; set; }

        public string DepartmentCode { get; set; }

        public string SectionCode { get; set; }

        public string PositionCode { get; set; }

        public byte? LevelCode { get; set; }

        public byte? LocationCode { get; set; }

        public byte? GeneralTypeCode { get; set; }

        /// <summary>
        /// Holds a cost-centre code that matches CostCenter.CostCenterCode, under a property named
        /// like that class.
        /// </summary>
        public int? CostCenter { get; set; }

        public int? BankCode { get; set; }

        public double? TotalSalary { get; set; }

        public byte? ContractCode { get; set; }

        public DateTime? ContractDate { get; set; }

        public DateTime? ContractExpireDate { get; set; }

        public string ContractExpireDateHijri { get; set; }

        public bool? OutofattendanceMachine { get; set; }

        public int? Org4Code { get; set; }

        public int? Org5Code { get; set; }

        public int? Org6Code { get; set; }

        public int? Org7Code { get; set; }

        public int? Org8Code { get; set; }

        public int? Org9Code { get; set; }

        public int? Active { get; set; }

        public int? HrstatusCode { get; set; }

        /// <summary>
        /// Filled through SecurityUser.EmployeeCode; an employee may have several accounts or none.
        /// </summary>
        public virtual ICollection<SecurityUser> SecurityUsers { get; set; }
    }
}
