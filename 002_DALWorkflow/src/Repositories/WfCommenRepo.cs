using System;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.IRepositories;

namespace DAL.Workflow.Repositories
{
    public partial class WfCommenRepo : IWfCommenRepo
    {
        private WorkflowContext _context;
        public WfCommenRepo(WorkflowContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (_context == null) return;
            _context.Dispose();
            _context = null;
        }
    }
}
