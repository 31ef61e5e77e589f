using System;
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

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The context is nulled after disposal so a second Dispose call does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (_context == null) return;
            _context.Dispose();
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
