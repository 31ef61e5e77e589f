using System.Collections.Generic;
using System.Linq;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Models;
using DALTATO.ExtensionMethods;
using DALTATO.ExtensionMethods.Paging;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.Repositories
{
    public class OverTimeRequestFinalSignatureRepo : IOverTimeRequestFinalSignatureRepo
    {
        // Signature and request status codes: 1 approved, 2 refused.
        private const byte Approved = 1, Refused = 2;
        // Turn codes: 0 pending with its signer, 1 acted on.
        private const byte Pending = 0, Done = 1;

        private WorkflowContext _context;
        public OverTimeRequestFinalSignatureRepo(WorkflowContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            _context?.Dispose();
            _context = null;
        }

        /// <summary>
        /// The signatures pending with the search's user, filtered by employee and request dates,
        /// in the search's sort column.
        /// </summary>
        public IQueryable<OverTimeRequestFinalSignature> GetOverTimeRequestFinalSignaturesByUser(RequestSearchModel search)
        {
            var query = _context.OverTimeRequestFinalSignatures
                .Where(p => p.UserId == search.UserId && p.Turn == Pending)
                .WhereIf(search.SrchEmployeeId > 0, p => p.OverTimeRequestCodeNavigation.EmployeeId == search.SrchEmployeeId)
                .WhereIf(search.SrchFromDate.HasValue, p => p.OverTimeRequestCodeNavigation.RequestDate >= search.SrchFromDate)
                .WhereIf(search.SrchToDate.HasValue, p => p.OverTimeRequestCodeNavigation.RequestDate <= search.SrchToDate);
            if (string.IsNullOrEmpty(search.SortColumn))
                return query;
            return search.SortDirection == SortDirection.Descending
                ? query.OrderByDescending(p => EF.Property<object>(p, search.SortColumn))
                : query.OrderBy(p => EF.Property<object>(p, search.SortColumn));
        }

        public OverTimeRequestFinalSignature GetFinalSignatureById(long id)
        {
            return _context.OverTimeRequestFinalSignatures.FirstOrDefault(p => p.OverTimeRequestFinalSignatureId == id);
        }

        /// <summary>
        /// The request's signatures in step order, with their users and the users' employees.
        /// </summary>
        public List<OverTimeRequestFinalSignature> GetOverTimeRequestsFinalSignatures(long overTimeRequestId)
        {
            return _context.OverTimeRequestFinalSignatures
                .Include(p => p.UserCodeNavigation).ThenInclude(p => p.EmployeeCodeNavigation)
                .Where(p => p.OverTimeRequestId == overTimeRequestId)
                .OrderBy(p => p.StepNumber)
                .ToList();
        }

        public bool CheckHaveAnySignatureDone(long overTimeRequestId)
        {
            return _context.OverTimeRequestFinalSignatures.Any(p => p.OverTimeRequestId == overTimeRequestId && p.Turn == Done);
        }

        /// <summary>
        /// The first step acted on, or 0 when none is.
        /// </summary>
        public long GetSignatureCodeDone(long overTimeRequestId)
        {
            return _context.OverTimeRequestFinalSignatures
                .Where(p => p.OverTimeRequestId == overTimeRequestId && p.Turn == Done)
                .OrderBy(p => p.StepNumber)
                .Select(p => p.OverTimeRequestFinalSignatureId)
                .FirstOrDefault();
        }

        public int GetSignatureStepNumber(long signatureCode)
        {
            return _context.OverTimeRequestFinalSignatures.Where(p => p.OverTimeRequestFinalSignatureId == signatureCode).Select(p => p.StepNumber).FirstOrDefault();
        }

        /// <summary>
        /// Stages the decision on the stored signature. An approval hands the request to the next
        /// step, whose user is returned with its signature in signatureCode; an approval at the
        /// last step or a refusal gives the request its final outcome and returns 0. Other
        /// decisions leave the request with no next signer.
        /// </summary>
        public int SaveOverTimeFinalSignatures(OverTimeRequestFinalSignature entity, out long signatureCode)
        {
            signatureCode = 0;
            var signature = _context.OverTimeRequestFinalSignatures
                .Include(p => p.OverTimeRequestCodeNavigation)
                .Single(p => p.OverTimeRequestFinalSignatureId == entity.OverTimeRequestFinalSignatureId);
            signature.Turn = entity.Turn;
            signature.Approved = entity.Approved;
            signature.SignatureComment = entity.SignatureComment;
            signature.SignatureDate = entity.SignatureDate;
            signature.SignatureTime = entity.SignatureTime;
            signature.SignatureDateHijri = entity.SignatureDateHijri;
            signature.ActualMinutes = entity.ActualMinutes;
            signature.ActualMinutesMorning = entity.ActualMinutesMorning;
            signature.ActualMinutesEvening = entity.ActualMinutesEvening;

            if (entity.Approved == Approved)
            {
                var next = _context.OverTimeRequestFinalSignatures
                    .Where(p => p.OverTimeRequestId == signature.OverTimeRequestId && p.StepNumber > signature.StepNumber)
                    .OrderBy(p => p.StepNumber)
                    .FirstOrDefault();
                if (next != null)
                {
                    next.Turn = Pending;
                    signatureCode = next.OverTimeRequestFinalSignatureId;
                    return next.UserId;
                }
            }
            if (entity.Approved == Approved || entity.Approved == Refused)
                signature.OverTimeRequestCodeNavigation.FinalApproval = entity.Approved;
            return 0;
        }

        /// <summary>
        /// Stages the cost centre and effect on the stored request and, when the attendance-only
        /// setting is on, the window, type, minutes, hours and cost worked out from attendance.
        /// </summary>
        public void UpdateCostCenterInRequest(OverTimeRequest request, bool updateRequestFromFinal)
        {
            var stored = _context.OverTimeRequests.Single(p => p.OverTimeRequestId == request.OverTimeRequestId);
            stored.CostCenter = request.CostCenter;
            stored.OvertimeEffectCode = request.OvertimeEffectCode;
            if (!updateRequestFromFinal)
                return;
            stored.TimeFrom = request.TimeFrom;
            stored.TimeTo = request.TimeTo;
            stored.OvertimeTypeCode = request.OvertimeTypeCode;
            stored.UpdatedFromFinal = request.UpdatedFromFinal;
            stored.MinutesCount = request.MinutesCount;
            stored.MinutesCountAfterFactor = request.MinutesCountAfterFactor;
            stored.HoursCount = request.HoursCount;
            stored.HoursCountAfterFactor = request.HoursCountAfterFactor;
            stored.Cost = request.Cost;
        }

        /// <summary>
        /// The requests approved by their department (so in their final approval) of the searched
        /// employee and dates, with the employee's name in the language.
        /// </summary>
        public List<OverTimeRequestCalculateEmpOvertime> CalculateEmployeesOvertimeFinal(RequestSearchModel search, Languages language)
        {
            return _context.OverTimeRequests
                .Where(p => p.DepartmentApproval == Approved)
                .WhereIf(search.SrchEmployeeId > 0, p => p.EmployeeId == search.SrchEmployeeId)
                .WhereIf(search.SrchFromDate.HasValue, p => p.RequestDate >= search.SrchFromDate)
                .WhereIf(search.SrchToDate.HasValue, p => p.RequestDate <= search.SrchToDate)
                .OrderBy(p => p.RequestDate).ThenBy(p => p.EmployeeId)
                .Select(p => new OverTimeRequestCalculateEmpOvertime
                {
                    OverTimeRequestId = p.OverTimeRequestId,
                    EmployeeId = p.EmployeeId,
                    EmployeeName = language == Languages.Arabic ? p.EmployeeCodeNavigation.ArabicName : p.EmployeeCodeNavigation.Name,
                    RequestDate = p.RequestDate,
                    OvertimeTypeCode = p.OvertimeTypeCode,
                    DependOn = p.DependOn,
                    MinutesCount = p.MinutesCount
                })
                .ToList();
        }
    }
}
