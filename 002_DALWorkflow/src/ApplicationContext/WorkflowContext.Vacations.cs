/*
 * Adds the vacation sets to the partial WorkflowContext from three entity namespaces and Logging.
 * Signatures and replacements link to a vacation request by VacationRequestId. An employee track
 * gives an employee a track code, and the TrackStep rows of that code name the signing user for
 * each step.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.BasicData;
using Logging;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    /// <summary>
    /// Vacation requests, their signatures, replacements and files, the vacation types and
    /// settings, the balance tables and the audit rows.
    /// </summary>
    public partial class WorkflowContext
    {
        public virtual DbSet<VacationRequest> VacationRequests { get; set; }

        public virtual DbSet<VacationRequestSignature> VacationRequestSignatures { get; set; }

        public virtual DbSet<VacationRequestReplacement> VacationRequestReplacements { get; set; }

        /// <summary>
        /// Rows are keyed by a double RequestId together with a RequestTypeCode, the same pair
        /// SaveAttachmentListFiles uses to build the folder path of the files on disk.
        /// </summary>
        public virtual DbSet<RequestsFile> RequestsFiles { get; set; }

        public virtual DbSet<PermissionRequestSignature> PermissionRequestSignatures { get; set; }

        public virtual DbSet<LeaveTransaction> LeaveTransactions { get; set; }

        public virtual DbSet<EmployeeTrack> EmployeeTracks { get; set; }

        public virtual DbSet<TrackStep> TrackSteps { get; set; }

        public virtual DbSet<VacationType> VacationTypes { get; set; }

        public virtual DbSet<ConfigParameter> ConfigParameters { get; set; }

        public virtual DbSet<VacationDue> VacationDues { get; set; }

        public virtual DbSet<VacationDueMonth> VacationDueMonths { get; set; }

        public virtual DbSet<EmployeeVacationBalance> EmployeeVacationBalances { get; set; }

        public virtual DbSet<Holiday> Holidays { get; set; }

        public virtual DbSet<ClosingMonth> ClosingMonths { get; set; }

        /// <summary>
        /// Holds Logging.AuditDataModel rows, the type that DeleteVacationNotFound returns in a
        /// list.
        /// </summary>
        public virtual DbSet<AuditDataModel> AuditData { get; set; }
    }
}
