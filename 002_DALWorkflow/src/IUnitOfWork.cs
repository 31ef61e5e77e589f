using System;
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
        IEmployeeRepo<Employee> EmployeeRepo { get; }

        LogData LogData { get; set; }

        void Commit();
    }
}
