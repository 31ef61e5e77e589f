/*
 * Declares five repositories: a config key look-up, combined vacation requests, their signatures
 * and replacements, security users by code, and the first signature of permission requests. Many
 * combined vacation members address a group of requests by a double unit number rather than by
 * request id.
 */
using System;
using System.Collections.Generic;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;

namespace DAL.Workflow.IRepositories
{
    public interface IConfigParametersRepo : IDisposable
    {
        string GetConfigParameterValueByKey(string key);
    }

    public interface ICombinedVacationRequestRepo : IDisposable
    {
        /// <summary>
        /// Returns a double, the type every unitNumber parameter below uses.
        /// </summary>
        double GetMaxUnitNumber();
        void DeleteVacationNotFound(List<long> vacationRequestIds, double unitNumber);
        void Add(VacationRequest entity);
        void Edit(VacationRequest entity);
        VacationRequest GetDetails(double unitNumber);
        IEnumerable<VacationRequest> CombinedVacationsRequestDetails(double unitNumber);
        /// <summary>
        /// The duplicate checks that take an id receive the request being edited next to the
        /// entity; the other checks take only the entity.
        /// </summary>
        bool CheckDuplicateReplacementRequest(VacationRequest entity, long vacationRequestId);
        bool CheckDuplicateReplacementVacation(VacationRequest entity);
        bool CheckDuplicateVacationRequest(VacationRequest entity, long vacationRequestId);
        bool CheckDuplicateLeaveTransaction(VacationRequest entity);
        IEnumerable<VacationRequest> GetVacationForCheckRepeat(long? vacationRequestId, int vacationCode, int employeeId);
        /// <summary>
        /// The balance look-ups take the vacation code as a byte, while GetVacationForCheckRepeat
        /// takes it as an int.
        /// </summary>
        double GetLeaveTransactionByEmpCodeAndVacationCode(int employeeId, byte vacationCode, DateTime fromDate, DateTime toDate);
        double GetVacationResult(int employeeId, long? vacationRequestId, byte vacationCode, DateTime fromDate, DateTime toDate);
        int? GetDayOffandHolidayCount(DateTime fromDate, DateTime toDate, int employeeId);
        IEnumerable<EmployeeVacationBalance> GetEmployeeVacationBalances(int employeeCode);
        double GetPendingVacationRequest(int employeeCode, byte vacationCollectType);
        /// <summary>
        /// SaveRequestsFiles, SaveSignatures and SaveReplacement each take an isAdd flag alongside
        /// the data.
        /// </summary>
        void SaveRequestsFiles(List<RequestsFile> files, double unitNumber, bool isAdd);
        VacationRequest CheckIfEmpHaveVacationByTime(int employeeId, DateTime requestDate, DateTime requestDateTo);
    }

    public interface ICombinedVacationsRequestSignatureRepo : IDisposable
    {
        /// <summary>
        /// Both signature repositories expose the same GetSignatureIdForNotificationFirstSign
        /// shape, returning a long id.
        /// </summary>
        long GetSignatureIdForNotificationFirstSign(long vacationRequestId);
        bool CheckIsReplacementEmployee(int actionBy, double unitNumber);
        List<TrackStep> GetTrackSteps(int trackCode);
        void SaveSignatures(long vacationRequestId, List<VacationRequestSignature> signatures, bool isAdd);
        void SaveReplacement(VacationRequestReplacement replacement, bool isAdd);
    }

    public interface ISecurityUserRepo : IDisposable
    {
        SecurityUser GetById(int securityUserCode);
    }

    public interface IPermissionRequestSignatureRepo : IDisposable
    {
        long GetSignatureIdForNotificationFirstSign(long requestId);
    }
}
