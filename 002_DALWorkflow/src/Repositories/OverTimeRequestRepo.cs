using System.Linq;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.IRepositories;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.Repositories
{
    public class OverTimeRequestRepo : IOverTimeRequestRepo
    {
        private WorkflowContext _context;
        public OverTimeRequestRepo(WorkflowContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            _context?.Dispose();
            _context = null;
        }
        /// <summary>
        /// The tracked request with its final signatures and track, as the signing reads and
        /// changes it.
        /// </summary>
        public OverTimeRequest GetById(long id)
        {
            return _context.OverTimeRequests
                .Include(p => p.WfOverTimeRequestFinalSignatures)
                .Include(p => p.TrackCodeNavigation)
                .FirstOrDefault(p => p.OverTimeRequestId == id);
        }

        /// <summary>
        /// The request as it is stored, for display.
        /// </summary>
        public OverTimeRequest GetDetails(long id)
        {
            return _context.OverTimeRequests.AsNoTracking().FirstOrDefault(p => p.OverTimeRequestId == id);
        }
    }
}
