/*
 * Holds one WorkflowContext handed in by the caller and exposes each repository as a property that
 * builds it on first read over that context. As a result, changes staged through any of them land
 * in one change tracker and one save. Commit saves them plainly, while CommitTransaction and
 * LogSaveChangesData add ambient-transaction joining and audit rows using LogData. Dispose ends
 * the context and with it every repository handed out.
 */
using System;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DAL.Workflow.IRepositories.BasicData;
using DAL.Workflow.Repositories;
using DAL.Workflow.Repositories.BasicData;

namespace DAL.Workflow
{
    public partial class UnitOfWork : IUnitOfWork
    {
        /// <summary>
        /// Shared by every repository below; the unit never creates it but disposes it in Dispose.
        /// </summary>
        private readonly WorkflowContext _context;

        public UnitOfWork(WorkflowContext context)
        {
            _context = context;
        }

        #region Repositories
        /// <summary>
        /// Each backing field starts null and ??= fills it on the first read of its property, so
        /// later reads return the same instance.
        /// </summary>
        private IOverTimeTypeRepo _overTimeTypeRepo;
        public IOverTimeTypeRepo OverTimeTypeRepo => _overTimeTypeRepo ??= new OverTimeTypeRepo(_context);
        private IWfCommenRepo _wfCommenRepo;
        /// <summary>
        /// WfCommenRepo disposes this same context in its own Dispose, so disposing that repository
        /// ends the unit's context too.
        /// </summary>
        public IWfCommenRepo WfCommenRepo => _wfCommenRepo ??= new WfCommenRepo(_context);
        private IFingerAreaRepo _fingerAreaRepo;
        public IFingerAreaRepo FingerAreaRepo => _fingerAreaRepo ??= new FingerAreaRepo(_context);
        private IConfigParametersRepo _configParametersRepo;
        public IConfigParametersRepo ConfigParametersRepo => _configParametersRepo ??= new ConfigParametersRepo(_context);
        private ICombinedVacationRequestRepo _combinedVacationRequestRepo;
        public ICombinedVacationRequestRepo CombinedVacationRequestRepo => _combinedVacationRequestRepo ??= new CombinedVacationRequestRepo(_context);
        private ICombinedVacationsRequestSignatureRepo _combinedVacationsRequestSignatureRepo;
        public ICombinedVacationsRequestSignatureRepo CombinedVacationsRequestSignatureRepo => _combinedVacationsRequestSignatureRepo ??= new CombinedVacationsRequestSignatureRepo(_context);
        private IPermissionRequestSignatureRepo _permissionRequestSignatureRepo;
        public IPermissionRequestSignatureRepo PermissionRequestSignatureRepo => _permissionRequestSignatureRepo ??= new PermissionRequestSignatureRepo(_context);
        private IVacationTypeRepo _vacationTypeRepo;
        public IVacationTypeRepo VacationTypeRepo => _vacationTypeRepo ??= new VacationTypeRepo(_context);
        private ISecurityUserRepo _securityUserRepo;
        public ISecurityUserRepo SecurityUserRepo => _securityUserRepo ??= new SecurityUserRepo(_context);
        private IEmployeeRepo<Employee> _employeeRepo;
        public IEmployeeRepo<Employee> EmployeeRepo => _employeeRepo ??= new EmployeeRepo(_context);
        private IChangeSectionDepartRequestRepo _changeSectionDepartRequestRepo;
        public IChangeSectionDepartRequestRepo ChangeSectionDepartRequestRepo => _changeSectionDepartRequestRepo ??= new ChangeSectionDepartRequestRepo(_context);
        private IReimbursementRequestRepo _reimbursementRequestRepo;
        public IReimbursementRequestRepo ReimbursementRequestRepo => _reimbursementRequestRepo ??= new ReimbursementRequestRepo(_context);
        private IManpowerBudgetRequestRepo _manpowerBudgetRequestRepo;
        public IManpowerBudgetRequestRepo ManpowerBudgetRequestRepo => _manpowerBudgetRequestRepo ??= new ManpowerBudgetRequestRepo(_context);
        private IFingerAreaEmployeeRequestRepo _fingerAreaEmployeeRequestRepo;
        public IFingerAreaEmployeeRequestRepo FingerAreaEmployeeRequestRepo => _fingerAreaEmployeeRequestRepo ??= new FingerAreaEmployeeRequestRepo(_context);
        private IOverTimeRequestFinalSignatureRepo _overTimeRequestFinalSignatureRepo;
        public IOverTimeRequestFinalSignatureRepo OverTimeRequestFinalSignatureRepo => _overTimeRequestFinalSignatureRepo ??= new OverTimeRequestFinalSignatureRepo(_context);
        private IOverTimeRequestRepo _overTimeRequestRepo;
        public IOverTimeRequestRepo OverTimeRequestRepo => _overTimeRequestRepo ??= new OverTimeRequestRepo(_context);
        private ITrackRepo _trackRepo;
        public ITrackRepo TrackRepo => _trackRepo ??= new TrackRepo(_context);
        private IPermissionRequestRepo _permissionRequestRepo;
        public IPermissionRequestRepo PermissionRequestRepo => _permissionRequestRepo ??= new PermissionRequestRepo(_context);
        #endregion

        /// <summary>
        /// Left null, LogSaveChangesData writes no audit rows.
        /// </summary>
        public LogData LogData { get; set; }

        public void Commit()
        {
            // Saves without producing audit rows and without enlisting in an ambient
            // TransactionScope, both of which CommitTransaction does.
            _context.SaveChanges();
        }

        public void Dispose()
        {
            // Every repository already handed out holds this context, so all of them become
            // unusable after this call.
            _context.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
