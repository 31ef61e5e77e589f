using System.Linq;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;

namespace DAL.Workflow.Repositories
{
    public partial class EmployeeRepo
    {
        private WorkflowContext _context;
        public EmployeeRepo(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The context is nulled after disposal so a second Dispose call does nothing.
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
            _context = null;
        }

        /// <summary>
        /// Null for an unknown employee.
        /// </summary>
        public Employee GetById(int employeeCode)
        {
            return _context.Employees.FirstOrDefault(p => p.EmployeeCode == employeeCode);
        }
    }
}
