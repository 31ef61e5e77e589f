using System.Collections.Generic;
using System.Threading.Tasks;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow.AdministrativeRequests.Dto;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    /// <summary>
    /// The final approval of overtime requests: a signer's pending list, the details he signs
    /// from, the saving of his decision, and the employees' final calculation.
    /// </summary>
    public interface IOverTimeRequestFinalSignaturesAppService
    {
        PagingResult<OverTimeRequestFinalSignatureGridDto> GetOverTimeRequestFinalSignaturesByUser(RequestSearchDto searchDto);
        OverTimeRequestFinalSignatureDto GetFinalSignatureById(long overTimeRequestFinalSignatureCode);
        Task<List<OverTimeRequestFinalSignatureDto>> GetOverTimeRequestsFinalSignatures(long id);
        OverTimeFinalSigDetailsDto GetFinalSigWithDetails(long finalSigId);
        string GetOvertimeDependOnType(int lookupCode);
        int SaveOverTimeFinalSignature(OverTimeRequestFinalSignatureDto dto);
        Task<OverTimeFinalSigDetailsDto> PrepareOverTimeFinal(long id);
        List<OverTimeRequestCalculateEmpOvertimeView> CalculateEmployeesOvertimeFinal(RequestSearchDto searchDto);
    }
}
