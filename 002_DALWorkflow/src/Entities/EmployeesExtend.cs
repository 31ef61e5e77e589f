using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// The residence, manager and net salary of an employee, keyed by his employee code.
    /// </summary>
    [Table("EmployeesExtend")]
    public class EmployeesExtend
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int EmployeeExtendCode { get; set; }

        public int? ManagerCode { get; set; }

        public string ResidenceNumber { get; set; }

        public DateTime? ResidenceExpireDate { get; set; }

        public string ResidenceExpireDateHijri { get; set; }

        public DateTime? LastStartDate { get; set; }

        public string LastStartDateHijri { get; set; }

        public double? StandardNet { get; set; }
    }
}
