/*
 * Loads one master request by its code, with its request type and its parent request. Each
 * subclass supplies only the navigation paths of its own detail, and the base includes every path
 * twice, once from the request and once from its parent, so both details come back with the same
 * look-ups. The base owns the context and releases it on Dispose.
 */
using System;
using System.Linq;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.Repositories
{
    /// <summary>
    /// Loads a master request with its request type and, for its own kind, the detail of the
    /// request and of its parent request, with the detail's look-ups.
    /// </summary>
    public abstract class MasterRequestDetailsRepo : IMasterRequestDetailsRepo
    {
        /// <summary>
        /// Owned by the repository: Dispose releases it and clears the field.
        /// </summary>
        private WorkflowContext _context;
        protected MasterRequestDetailsRepo(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The navigation paths of the kind's detail, from a master request.
        /// </summary>
        protected abstract string[] DetailPaths { get; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit Dispose path releases the context. The null check makes a second
            // call do nothing.
            if (!disposing) return;
            if (_context == null) return;
            _context.Dispose();
            _context = null;
        }

        /// <summary>
        /// Null for an unknown code.
        /// </summary>
        public WfMasterRequest GetDetails(int masterRequestCode)
        {
            IQueryable<WfMasterRequest> query = _context.WfMasterRequests.Include(p => p.RequestTypeCodeNavigation).Include(p => p.ParentRequestNavigation);
            // Each path is included as given from the request, and again from the parent with the
            // navigation name as prefix. For example, "ReimbursementRequest" also adds
            // "ParentRequestNavigation.ReimbursementRequest". EF Core resolves string paths when
            // the query runs, so a misspelt path fails only then.
            foreach (var path in DetailPaths)
                query = query.Include(path).Include(nameof(WfMasterRequest.ParentRequestNavigation) + "." + path);
            return query.FirstOrDefault(p => p.MasterRequestCode == masterRequestCode);
        }
    }

    public class ChangeSectionDepartRequestRepo : MasterRequestDetailsRepo, IChangeSectionDepartRequestRepo
    {
        public ChangeSectionDepartRequestRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>
        /// A dotted path such as "ChangeSectionDepartRequest.SectionCodeNavigation" loads both the
        /// detail and that look-up on it, so the detail needs no path of its own.
        /// </summary>
        protected override string[] DetailPaths => new[]
        {
            "ChangeSectionDepartRequest.OldDivisionCodeNavigation", "ChangeSectionDepartRequest.NewDivisionCodeNavigation",
            "ChangeSectionDepartRequest.OldDepartmentCodeNavigation", "ChangeSectionDepartRequest.NewDepartmentCodeNavigation",
            "ChangeSectionDepartRequest.SectionCodeNavigation"
        };
    }

    public class ReimbursementRequestRepo : MasterRequestDetailsRepo, IReimbursementRequestRepo
    {
        public ReimbursementRequestRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>
        /// A path without a dot loads the detail alone, with no look-ups.
        /// </summary>
        protected override string[] DetailPaths => new[] { "ReimbursementRequest" };
    }

    public class ManpowerBudgetRequestRepo : MasterRequestDetailsRepo, IManpowerBudgetRequestRepo
    {
        public ManpowerBudgetRequestRepo(WorkflowContext context) : base(context)
        {
        }

        protected override string[] DetailPaths => new[] { "WF_ManpowerBudgetRequestNavigations.SectionCodeNavigation" };
    }

    public class FingerAreaEmployeeRequestRepo : MasterRequestDetailsRepo, IFingerAreaEmployeeRequestRepo
    {
        public FingerAreaEmployeeRequestRepo(WorkflowContext context) : base(context)
        {
        }

        protected override string[] DetailPaths => new[] { "FingerAreaEmployeeRequestNavigations" };
    }
}
