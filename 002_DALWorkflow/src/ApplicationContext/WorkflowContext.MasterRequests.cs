/*
 * Adds the master-request set and four kinds of request detail to the partial WorkflowContext,
 * each a virtual DbSet over an entity in DAL.Workflow.Entities.
 */
using DAL.Workflow.Entities;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    /// <summary>
    /// The master requests and the detail rows of their kinds.
    /// </summary>
    public partial class WorkflowContext
    {
        public virtual DbSet<WfMasterRequest> WfMasterRequests { get; set; }
        public virtual DbSet<ChangeSectionDepartRequest> ChangeSectionDepartRequests { get; set; }
        public virtual DbSet<ReimbursementRequest> ReimbursementRequests { get; set; }
        public virtual DbSet<ManpowerBudgetRequest> ManpowerBudgetRequests { get; set; }
        /// <summary>
        /// This set is separate from FingerAreaEmployees in the finger-area part of this context.
        /// </summary>
        public virtual DbSet<FingerAreaEmployeeRequest> FingerAreaEmployeeRequests { get; set; }
    }
}
