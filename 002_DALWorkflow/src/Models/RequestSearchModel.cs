using System;
using DALTATO.ExtensionMethods.Paging;

namespace DAL.Workflow.Models
{
    /// <summary>
    /// The filters and page of a request search.
    /// </summary>
    public class RequestSearchModel
    {
        public int? SrchEmployeeId { get; set; }

        public DateTime? SrchFromDate { get; set; }

        public DateTime? SrchToDate { get; set; }

        public PagingRequest PagingRequest { get; set; }
    }
}
