using System;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DAL.Workflow.IRepositories.BasicData;
using DAL.Workflow.Repositories;
using DAL.Workflow.Repositories.BasicData;

namespace DAL.Workflow
{
    public class UnitOfWork : IUnitOfWork
    {
        private readonly WorkflowContext _context;

        public UnitOfWork(WorkflowContext context)
        {
            _context = context;
        }

        #region Repositories
        private IOverTimeTypeRepo _overTimeTypeRepo;
        public IOverTimeTypeRepo OverTimeTypeRepo => _overTimeTypeRepo ??= new OverTimeTypeRepo(_context);
        private IWfCommenRepo _wfCommenRepo;
        public IWfCommenRepo WfCommenRepo => _wfCommenRepo ??= new WfCommenRepo(_context);
        private IFingerAreaRepo _fingerAreaRepo;
        public IFingerAreaRepo FingerAreaRepo => _fingerAreaRepo ??= new FingerAreaRepo(_context);
        private IEmployeeRepo<Employee> _employeeRepo;
        public IEmployeeRepo<Employee> EmployeeRepo => _employeeRepo ??= new EmployeeRepo(_context);
        #endregion

        public LogData LogData { get; set; }

        public void Commit()
        {
            _context.SaveChanges();
        }

        public void Dispose()
        {
            _context.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
