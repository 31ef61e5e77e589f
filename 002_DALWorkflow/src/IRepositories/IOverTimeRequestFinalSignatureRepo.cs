using System;
using System.Collections.Generic;
using System.Linq;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Models;

namespace DAL.Workflow.IRepositories
{
    /// <summary>
    /// The final signatures of overtime requests: pending lists, the saving of a decision and the
    /// requests that reached their final approval.
    /// </summary>
    public interface IOverTimeRequestFinalSignatureRepo : IDisposable
    {
        IQueryable<OverTimeRequestFinalSignature> GetOverTimeRequestFinalSignaturesByUser(RequestSearchModel search);
        OverTimeRequestFinalSignature GetFinalSignatureById(long id);
        List<OverTimeRequestFinalSignature> GetOverTimeRequestsFinalSignatures(long overTimeRequestId);
        bool CheckHaveAnySignatureDone(long overTimeRequestId);
        long GetSignatureCodeDone(long overTimeRequestId);
        int GetSignatureStepNumber(long signatureCode);
        int SaveOverTimeFinalSignatures(OverTimeRequestFinalSignature entity, out long signatureCode);
        void UpdateCostCenterInRequest(OverTimeRequest request, bool updateRequestFromFinal);
        List<OverTimeRequestCalculateEmpOvertime> CalculateEmployeesOvertimeFinal(RequestSearchModel search, Languages language);
    }
}
