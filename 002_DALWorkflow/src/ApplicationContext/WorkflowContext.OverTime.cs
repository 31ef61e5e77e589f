using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    /// <summary>
    /// The overtime requests and their final signatures, with the statuses, tracks, shifts,
    /// attendance and permissions they read.
    /// </summary>
    public partial class WorkflowContext
    {
        public virtual DbSet<OverTimeRequest> OverTimeRequests { get; set; }
        public virtual DbSet<OverTimeRequestFinalSignature> OverTimeRequestFinalSignatures { get; set; }
        public virtual DbSet<WfRequestStatus> WfRequestStatuses { get; set; }
        public virtual DbSet<Track> Tracks { get; set; }
        public virtual DbSet<ShiftsType> ShiftsTypes { get; set; }
        public virtual DbSet<TimeAttendance> TimeAttendances { get; set; }
        public virtual DbSet<PermissionRequest> PermissionRequests { get; set; }
    }
}
