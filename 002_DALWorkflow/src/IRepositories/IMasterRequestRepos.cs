using System;
using DAL.Workflow.Entities;

namespace DAL.Workflow.IRepositories
{
    /// <summary>
    /// A master request of one kind, loaded with its request type, its detail and its parent's.
    /// </summary>
    public interface IMasterRequestDetailsRepo : IDisposable
    {
        WfMasterRequest GetDetails(int masterRequestCode);
    }

    public interface IChangeSectionDepartRequestRepo : IMasterRequestDetailsRepo
    {
    }

    public interface IReimbursementRequestRepo : IMasterRequestDetailsRepo
    {
    }

    public interface IManpowerBudgetRequestRepo : IMasterRequestDetailsRepo
    {
    }

    public interface IFingerAreaEmployeeRequestRepo : IMasterRequestDetailsRepo
    {
    }
}
