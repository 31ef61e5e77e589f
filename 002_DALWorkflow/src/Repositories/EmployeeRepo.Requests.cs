using System.Linq;

namespace DAL.Workflow.Repositories
{
    public partial class EmployeeRepo
    {
        /// <summary>
        /// The code of the employee that a request e-mail names for the user type: the given
        /// employee, or, when none is given (0), the employee who uses the account userId; null
        /// for an account with no employee or an unknown account.
        /// </summary>
        public int? GetEmployeeType(int employeeId, int userType, int? userId = null)
        {
            if (employeeId != 0)
                return employeeId;
            return _context.SecurityUsers.Where(p => p.SecurityUserCode == userId).Select(p => p.EmployeeCode).FirstOrDefault();
        }
    }
}
