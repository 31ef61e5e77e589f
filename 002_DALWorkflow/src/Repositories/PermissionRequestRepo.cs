/*
 * Reads a permission request by its id from a context the repository owns. An unknown id gives
 * null, and Dispose clears the context so a second call does nothing.
 */
using System.Linq;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;

namespace DAL.Workflow.Repositories
{
    public class PermissionRequestRepo : IPermissionRequestRepo
    {
        private WorkflowContext _context;
        public PermissionRequestRepo(WorkflowContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            _context?.Dispose();
            _context = null;
        }
        public PermissionRequest GetById(long permissionRequestId)
        {
            return _context.PermissionRequests.FirstOrDefault(p => p.PermissionRequestId == permissionRequestId);
        }
    }
}
