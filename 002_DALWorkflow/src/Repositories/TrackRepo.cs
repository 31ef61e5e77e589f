/*
 * Reads a track by its code, giving null for an unknown code. Dispose releases the owned context
 * and clears the field, so repeat calls do nothing.
 */
using System.Linq;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;

namespace DAL.Workflow.Repositories
{
    public class TrackRepo : ITrackRepo
    {
        private WorkflowContext _context;
        public TrackRepo(WorkflowContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            _context?.Dispose();
            _context = null;
        }
        public Track GetById(int trackCode)
        {
            return _context.Tracks.FirstOrDefault(p => p.TrackCode == trackCode);
        }
    }
}
