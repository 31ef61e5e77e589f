using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DAL.Workflow.Entities
{
    /// <summary>
    /// A master request: its type, creator and date, and the detail row of its kind. A child
    /// request (MainType above zero) hangs off its parent request, which holds the detail.
    /// </summary>
    [Table("WF_MasterRequests")]
    public class WfMasterRequest
    {
        [Key]
        public int MasterRequestCode { get; set; }

        public int RequestTypeCode { get; set; }

        public int MainType { get; set; }

        public int? ParentRequest { get; set; }

        public int CreatedBy { get; set; }

        public DateTime? RequestDate { get; set; }

        public int? CancelRequestNumber { get; set; }

        [ForeignKey(nameof(RequestTypeCode))]
        public virtual WfRequestType RequestTypeCodeNavigation { get; set; }

        [ForeignKey(nameof(ParentRequest))]
        public virtual WfMasterRequest ParentRequestNavigation { get; set; }

        public virtual ChangeSectionDepartRequest ChangeSectionDepartRequest { get; set; }

        public virtual ReimbursementRequest ReimbursementRequest { get; set; }

        public virtual ManpowerBudgetRequest WF_ManpowerBudgetRequestNavigations { get; set; }

        public virtual FingerAreaEmployeeRequest FingerAreaEmployeeRequestNavigations { get; set; }
    }
}
