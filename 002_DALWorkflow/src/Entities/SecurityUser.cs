/*
 * Maps a user account keyed by a code that the caller supplies. EmployeeCode links it to an
 * employee, and Employee.SecurityUsers is the reverse side of that link.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A user account, linked to the employee who uses it.
    /// </summary>
    [Table("SecurityUser")]
    public class SecurityUser
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int SecurityUserCode { get; set; }

        public string UserName { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }

        public string Email { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// This code is nullable, so an account may belong to no employee, in which case
        /// EmployeeCodeNavigation stays empty.
        /// </summary>
        public int? EmployeeCode { get; set; }

        [ForeignKey(nameof(EmployeeCode))]
        public virtual Employee EmployeeCodeNavigation { get; set; }
    }
}
