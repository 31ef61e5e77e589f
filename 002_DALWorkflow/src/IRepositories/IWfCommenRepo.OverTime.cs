/*
 * Adds a shift type look-up and per-request-type checks of mandatory signing comments.
 */
using DAL.Workflow.Entities;

namespace DAL.Workflow.IRepositories
{
    public partial interface IWfCommenRepo
    {
        ShiftsType GetShiftsType(int shiftCode);
        bool CheckSignatureRefusedComentMandatory(int requestTypeId);
        bool CheckSignatureApprovedComentMandatory(int requestTypeId);
    }
}
