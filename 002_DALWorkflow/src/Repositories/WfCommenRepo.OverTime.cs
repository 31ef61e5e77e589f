using System.Linq;
using DAL.Workflow.Entities;

namespace DAL.Workflow.Repositories
{
    public partial class WfCommenRepo
    {
        public ShiftsType GetShiftsType(int shiftCode)
        {
            return _context.ShiftsTypes.FirstOrDefault(p => p.ShiftCode == shiftCode);
        }

        /// <summary>
        /// Whether a refusal of this request type needs a comment; false for an unknown type.
        /// </summary>
        public bool CheckSignatureRefusedComentMandatory(int requestTypeId)
        {
            return _context.WfRequestTypes.Any(p => p.RequestTypeId == requestTypeId && p.SignatureRefusedComentMandatory);
        }

        public bool CheckSignatureApprovedComentMandatory(int requestTypeId)
        {
            return _context.WfRequestTypes.Any(p => p.RequestTypeId == requestTypeId && p.SignatureApprovedCommentMandatory);
        }
    }
}
