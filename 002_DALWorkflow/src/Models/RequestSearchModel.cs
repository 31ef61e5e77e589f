using System;
using DALTATO.ExtensionMethods.Paging;

namespace DAL.Workflow.Models
{
    /// <summary>
    /// The filters and page of a request search.
    /// </summary>
    public class RequestSearchModel : ISortableSearch
    {
        public int? SrchEmployeeId { get; set; }

        public DateTime? SrchFromDate { get; set; }

        public DateTime? SrchToDate { get; set; }

        public PagingRequest PagingRequest { get; set; }

        /// <summary>
        /// The signer whose signatures are searched.
        /// </summary>
        public int UserId { get; set; }

        public string SortColumn { get; set; }

        public SortDirection SortDirection { get; set; }
    }
}
