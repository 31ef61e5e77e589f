using System;
using System.Collections.Generic;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DAL.Workflow.IRepositories.BasicData;

namespace DAL.Workflow
{
    /// <summary>
    /// The repositories of one workflow database, sharing one context, and the save of their
    /// changes.
    /// </summary>
    public interface IUnitOfWork : IDisposable
    {
        IOverTimeTypeRepo OverTimeTypeRepo { get; }
        IWfCommenRepo WfCommenRepo { get; }
        IFingerAreaRepo FingerAreaRepo { get; }
        IConfigParametersRepo ConfigParametersRepo { get; }
        ICombinedVacationRequestRepo CombinedVacationRequestRepo { get; }
        ICombinedVacationsRequestSignatureRepo CombinedVacationsRequestSignatureRepo { get; }
        IPermissionRequestSignatureRepo PermissionRequestSignatureRepo { get; }
        IVacationTypeRepo VacationTypeRepo { get; }
        ISecurityUserRepo SecurityUserRepo { get; }
        IEmployeeRepo<Employee> EmployeeRepo { get; }
        IChangeSectionDepartRequestRepo ChangeSectionDepartRequestRepo { get; }
        IReimbursementRequestRepo ReimbursementRequestRepo { get; }
        IManpowerBudgetRequestRepo ManpowerBudgetRequestRepo { get; }
        IFingerAreaEmployeeRequestRepo FingerAreaEmployeeRequestRepo { get; }
        IOverTimeRequestFinalSignatureRepo OverTimeRequestFinalSignatureRepo { get; }
        IOverTimeRequestRepo OverTimeRequestRepo { get; }
        ITrackRepo TrackRepo { get; }
        IPermissionRequestRepo PermissionRequestRepo { get; }

        LogData LogData { get; set; }

        void Commit();

        /// <summary>
        /// Saves the changes, inside the ambient transaction when there is one, and returns their
        /// audit rows.
        /// </summary>
        List<Logging.AuditDataModel> CommitTransaction();

        void LogSaveChangesData(List<Logging.AuditDataModel> logs);
    }
}
