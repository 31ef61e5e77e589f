using System;
using System.Collections.Generic;
using System.Linq;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.IRepositories;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.Repositories
{
    /// <summary>
    /// The context and its disposal, shared by the vacation repositories.
    /// </summary>
    public abstract class VacationRepoBase : IDisposable
    {
        protected WorkflowContext _context;

        protected VacationRepoBase(WorkflowContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (_context == null) return;
            _context.Dispose();
            _context = null;
        }
    }

    public class ConfigParametersRepo : VacationRepoBase, IConfigParametersRepo
    {
        public ConfigParametersRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>
        /// The value stored for the key, or null when the key has no row. The query runs on the
        /// context's connection, so inside a unit of work's transaction it reads that
        /// transaction's state.
        /// </summary>
        public string GetConfigParameterValueByKey(string key)
        {
            return _context.Database.SqlQueryRaw<string>(string.Format(ConfigParametersKeys.QueryGetConfigParameterValueByKey, key)).AsEnumerable().FirstOrDefault();
        }
    }

    public class CombinedVacationRequestRepo : VacationRepoBase, ICombinedVacationRequestRepo
    {
        public CombinedVacationRequestRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>
        /// The unit number the next combined request gets: one above the highest in use.
        /// </summary>
        public double GetMaxUnitNumber()
        {
            return (_context.VacationRequests.Max(p => (double?)p.UnitNumber) ?? 0) + 1;
        }

        public void DeleteVacationNotFound(List<long> vacationRequestIds, double unitNumber)
        {
            _context.VacationRequests.RemoveRange(_context.VacationRequests.Where(p => p.UnitNumber == unitNumber && !vacationRequestIds.Contains(p.VacationRequestId)));
        }

        public void Add(VacationRequest entity)
        {
            _context.VacationRequests.Add(entity);
        }

        public void Edit(VacationRequest entity)
        {
            var persisted = _context.VacationRequests.Single(c => c.VacationRequestId == entity.VacationRequestId);
            _context.Entry(persisted).CurrentValues.SetValues(entity);
        }

        /// <summary>
        /// The first line of the unit with its signatures; null for an unknown unit.
        /// </summary>
        public VacationRequest GetDetails(double unitNumber)
        {
            return _context.VacationRequests.Include(p => p.VacationRequestSignatures).Where(p => p.UnitNumber == unitNumber).OrderBy(p => p.VacationRequestId).FirstOrDefault();
        }

        public IEnumerable<VacationRequest> CombinedVacationsRequestDetails(double unitNumber)
        {
            return _context.VacationRequests.Where(p => p.UnitNumber == unitNumber).OrderBy(p => p.VacationRequestId).ToList();
        }

        /// <summary>
        /// Whether the replacement employee has a request of his own, not refused, on any day of
        /// this one.
        /// </summary>
        public bool CheckDuplicateReplacementRequest(VacationRequest entity, long vacationRequestId)
        {
            return _context.VacationRequests.Any(p => p.EmployeeId == entity.ReplacementEmployeeCode && p.VacationRequestId != vacationRequestId && p.FinalApproval != 2
                && p.FromDate <= entity.ToDate && p.ToDate >= entity.FromDate);
        }

        /// <summary>
        /// Whether the replacement employee has a booked vacation on any day of this request.
        /// </summary>
        public bool CheckDuplicateReplacementVacation(VacationRequest entity)
        {
            return _context.LeaveTransactions.Any(p => p.EmployeeCode == entity.ReplacementEmployeeCode && p.FromDate <= entity.ToDate && p.ToDate >= entity.FromDate);
        }

        /// <summary>
        /// Whether the employee has another request, not refused, on any day of this one. On
        /// edit the lines of the request's own unit are left out; the save replaces them.
        /// </summary>
        public bool CheckDuplicateVacationRequest(VacationRequest entity, long vacationRequestId)
        {
            return _context.VacationRequests.Any(p => p.EmployeeId == entity.EmployeeId && p.VacationRequestId != vacationRequestId && p.FinalApproval != 2
                && (entity.UnitNumber == 0 || p.UnitNumber != entity.UnitNumber) && p.FromDate <= entity.ToDate && p.ToDate >= entity.FromDate);
        }

        public bool CheckDuplicateLeaveTransaction(VacationRequest entity)
        {
            return _context.LeaveTransactions.Any(p => p.EmployeeCode == entity.EmployeeId && p.FromDate <= entity.ToDate && p.ToDate >= entity.FromDate);
        }

        /// <summary>
        /// The employee's other requests of the vacation type that are not refused, the latest
        /// first.
        /// </summary>
        public IEnumerable<VacationRequest> GetVacationForCheckRepeat(long? vacationRequestId, int vacationCode, int employeeId)
        {
            return _context.VacationRequests.Where(p => p.EmployeeId == employeeId && p.VacationTypeId == vacationCode && p.VacationRequestId != vacationRequestId.GetValueOrDefault() && p.FinalApproval != 2)
                .OrderByDescending(p => p.FromDate).ToList();
        }

        /// <summary>
        /// The days of the vacation code booked for the employee that start in the period.
        /// </summary>
        public double GetLeaveTransactionByEmpCodeAndVacationCode(int employeeId, byte vacationCode, DateTime fromDate, DateTime toDate)
        {
            return _context.LeaveTransactions.Where(p => p.EmployeeCode == employeeId && p.VacationCode == vacationCode && p.FromDate >= fromDate && p.FromDate <= toDate)
                .Select(p => p.DaysCount).ToList().Sum();
        }

        /// <summary>
        /// The days of the vacation type requested by the employee, not refused, that start in
        /// the period, other than the given request.
        /// </summary>
        public double GetVacationResult(int employeeId, long? vacationRequestId, byte vacationCode, DateTime fromDate, DateTime toDate)
        {
            return _context.VacationRequests.Where(p => p.EmployeeId == employeeId && p.VacationTypeId == vacationCode && p.VacationRequestId != vacationRequestId.GetValueOrDefault()
                && p.FinalApproval != 2 && p.FromDate >= fromDate && p.FromDate <= toDate).Select(p => (int)p.DaysCount).ToList().Sum();
        }

        /// <summary>
        /// The days of the period that are weekly days off (Friday and Saturday) or official
        /// holidays.
        /// </summary>
        public int? GetDayOffandHolidayCount(DateTime fromDate, DateTime toDate, int employeeId)
        {
            var holidays = _context.Holidays.Where(p => p.HolidayDate >= fromDate.Date && p.HolidayDate <= toDate.Date).Select(p => p.HolidayDate).ToList();
            int count = 0;
            for (DateTime day = fromDate.Date; day <= toDate.Date; day = day.AddDays(1))
            {
                if (day.DayOfWeek == DayOfWeek.Friday || day.DayOfWeek == DayOfWeek.Saturday || holidays.Contains(day))
                    count++;
            }
            return count;
        }

        public IEnumerable<EmployeeVacationBalance> GetEmployeeVacationBalances(int employeeCode)
        {
            return _context.EmployeeVacationBalances.Where(p => p.EmployeeCode == employeeCode).ToList();
        }

        /// <summary>
        /// The days of the employee's pending requests whose vacation type is collected from the
        /// given balance.
        /// </summary>
        public double GetPendingVacationRequest(int employeeCode, byte vacationCollectType)
        {
            return (from request in _context.VacationRequests
                    join type in _context.VacationTypes on (int)request.VacationTypeId equals type.VacationCode
                    where request.EmployeeId == employeeCode && request.FinalApproval == 0 && type.VacationCollectCode == vacationCollectType
                    select (int)request.DaysCount).ToList().Sum();
        }

        /// <summary>
        /// The employee's vacation by time on any day of the period; null when there is none.
        /// </summary>
        public VacationRequest CheckIfEmpHaveVacationByTime(int employeeId, DateTime requestDate, DateTime requestDateTo)
        {
            return _context.VacationRequests.FirstOrDefault(p => p.EmployeeId == employeeId && p.TimeFrom != null && p.FromDate <= requestDateTo && p.ToDate >= requestDate);
        }

        /// <summary>
        /// Stages the request's file rows: on edit the unit's rows that are no longer listed go,
        /// and the listed files without a row get one.
        /// </summary>
        public void SaveRequestsFiles(List<RequestsFile> files, double unitNumber, bool isAdd)
        {
            if (!isAdd)
            {
                var kept = files.Select(p => p.RequestsFileId).ToList();
                _context.RequestsFiles.RemoveRange(_context.RequestsFiles.Where(p => p.RequestId == unitNumber && !kept.Contains(p.RequestsFileId)));
            }
            foreach (var file in files.Where(p => p.RequestsFileId == 0))
            {
                file.RequestId = unitNumber;
                _context.RequestsFiles.Add(file);
            }
        }
    }

    public class CombinedVacationsRequestSignatureRepo : VacationRepoBase, ICombinedVacationsRequestSignatureRepo
    {
        public CombinedVacationsRequestSignatureRepo(WorkflowContext context) : base(context)
        {
        }

        public long GetSignatureIdForNotificationFirstSign(long vacationRequestId)
        {
            return _context.VacationRequestSignatures.Where(p => p.VacationRequestId == vacationRequestId).OrderBy(p => p.StepNumber).Select(p => p.VacationRequestSignatureId).FirstOrDefault();
        }

        /// <summary>
        /// Whether the user is the replacement employee of a line of the unit.
        /// </summary>
        public bool CheckIsReplacementEmployee(int actionBy, double unitNumber)
        {
            return (from replacement in _context.VacationRequestReplacements
                    join request in _context.VacationRequests on replacement.VacationRequestId equals request.VacationRequestId
                    where request.UnitNumber == unitNumber && replacement.UserCode == actionBy
                    select replacement).Any();
        }

        public List<TrackStep> GetTrackSteps(int trackCode)
        {
            return _context.TrackSteps.Where(p => p.TrackCode == trackCode).OrderBy(p => p.StepNumber).ToList();
        }

        /// <summary>
        /// Stages the request's signature steps; on edit its earlier steps go first.
        /// </summary>
        public void SaveSignatures(long vacationRequestId, List<VacationRequestSignature> signatures, bool isAdd)
        {
            if (!isAdd)
                _context.VacationRequestSignatures.RemoveRange(_context.VacationRequestSignatures.Where(p => p.VacationRequestId == vacationRequestId));
            _context.VacationRequestSignatures.AddRange(signatures);
        }

        /// <summary>
        /// Stages the request's replacement; on edit its earlier replacement goes first.
        /// </summary>
        public void SaveReplacement(VacationRequestReplacement replacement, bool isAdd)
        {
            if (!isAdd)
                _context.VacationRequestReplacements.RemoveRange(_context.VacationRequestReplacements.Where(p => p.VacationRequestId == replacement.VacationRequestId));
            _context.VacationRequestReplacements.Add(replacement);
        }
    }

    public class SecurityUserRepo : VacationRepoBase, ISecurityUserRepo
    {
        public SecurityUserRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>
        /// Null for an unknown user.
        /// </summary>
        public SecurityUser GetById(int securityUserCode)
        {
            return _context.SecurityUsers.FirstOrDefault(p => p.SecurityUserCode == securityUserCode);
        }
    }

    public class PermissionRequestSignatureRepo : VacationRepoBase, IPermissionRequestSignatureRepo
    {
        public PermissionRequestSignatureRepo(WorkflowContext context) : base(context)
        {
        }

        public long GetSignatureIdForNotificationFirstSign(long requestId)
        {
            return _context.PermissionRequestSignatures.Where(p => p.PermissionRequestId == requestId).OrderBy(p => p.StepNumber).Select(p => p.PermissionRequestSignatureId).FirstOrDefault();
        }
    }
}
