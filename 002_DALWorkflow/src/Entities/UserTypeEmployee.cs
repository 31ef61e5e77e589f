using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// The employee who holds a user type (the personnel supervisor, ...) that tracks mail or
    /// notify.
    /// </summary>
    [Table("WF_UserTypeEmployee")]
    public class UserTypeEmployee
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int UserTypeCode { get; set; }

        public int EmployeeCode { get; set; }
    }
}
