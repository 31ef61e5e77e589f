using System;

namespace SharedKernel.Global.Entities
{
    /// <summary>
    /// Creation and modification details of a record, stored as the Audit_* columns.
    /// </summary>
    public class CreateModify
    {
        public int? CreatedBy { get; set; }

        public DateTime? CreationDate { get; set; }

        public int? ModifiedBy { get; set; }

        public DateTime? ModificationDate { get; set; }
    }
}
