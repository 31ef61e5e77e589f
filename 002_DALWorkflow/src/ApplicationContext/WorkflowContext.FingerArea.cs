/*
 * Adds the GPS attendance sets, all typed from DAL.Workflow.Entities.FingerAreas, to the partial
 * WorkflowContext as virtual DbSets.
 */
using DAL.Workflow.Entities.FingerAreas;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    /// <summary>
    /// The GPS attendance areas, their punches, project logs and mobile devices.
    /// </summary>
    public partial class WorkflowContext
    {
        public virtual DbSet<FingerArea> FingerAreas { get; set; }

        public virtual DbSet<FingerAreaPoint> FingerAreaPoints { get; set; }

        public virtual DbSet<FingerAreaRegion> FingerAreaRegions { get; set; }

        public virtual DbSet<FingerAreaRegionPoint> FingerAreaRegionPoints { get; set; }

        public virtual DbSet<FingerAreaProject> FingerAreaProjects { get; set; }

        public virtual DbSet<FingerAreaProjectDetail> FingerAreaProjectDetails { get; set; }

        public virtual DbSet<FingerAreaUnit> FingerAreaUnits { get; set; }

        public virtual DbSet<FingerAreaCheckPointLog> FingerAreaCheckPointLogs { get; set; }

        /// <summary>
        /// This set is kept apart from FingerAreaEmployeeRequests, which the master-requests part
        /// of this context holds among its request details.
        /// </summary>
        public virtual DbSet<FingerAreaEmployee> FingerAreaEmployees { get; set; }

        public virtual DbSet<FingerAreaLog> FingerAreaLogs { get; set; }

        public virtual DbSet<FingerAreaLogTask> FingerAreaLogTasks { get; set; }

        /// <summary>
        /// PositionTask and MobileDevice carry no FingerArea prefix, yet they resolve in the
        /// FingerAreas entity namespace, the only entity namespace this part imports.
        /// </summary>
        public virtual DbSet<PositionTask> PositionTasks { get; set; }

        public virtual DbSet<MobileDevice> MobileDevices { get; set; }
    }
}
