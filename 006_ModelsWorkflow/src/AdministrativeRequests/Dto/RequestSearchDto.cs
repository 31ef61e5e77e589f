using System;
using DALTATO.ExtensionMethods.Paging;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    /// <summary>
    /// A request search: the signer, the employee and dates, and the page.
    /// </summary>
    public class RequestSearchDto
    {
        public int UserId { get; set; }

        public int? SrchEmployeeId { get; set; }

        public DateTime? SrchFromDate { get; set; }

        public DateTime? SrchToDate { get; set; }

        public PagingRequest PagingRequest { get; set; }
    }
}
