// Stand-in for the paging and sorting of the maker's DALTATO.ExtensionMethods.Paging library: the
// sort column that a search model carries, and one page of a query with the count of all its rows.
using System.Collections.Generic;
using System.Linq;

namespace DALTATO.ExtensionMethods.Paging
{
    public enum SortDirection
    {
        Ascending,
        Descending
    }

    /// <summary>
    /// A search model whose query is sorted by a column named at run time.
    /// </summary>
    public interface ISortableSearch
    {
        string SortColumn { get; set; }

        SortDirection SortDirection { get; set; }
    }

    /// <summary>
    /// The rows of one page; TotalCount counts the rows of every page.
    /// </summary>
    public class PagingResult<T> : List<T>
    {
        public int TotalCount { get; set; }

        public int Page { get; set; }

        public int PageSize { get; set; }
    }

    public static class PagingExtensions
    {
        public static void SetSortByCustomColumn(this ISortableSearch search, string column, SortDirection direction)
        {
            search.SortColumn = column;
            search.SortDirection = direction;
        }

        /// <summary>
        /// Page 1 is the first page. Without a request or a page size, all the rows are one page.
        /// </summary>
        public static PagingResult<T> ToPagingResult<T>(this IQueryable<T> source, PagingRequest request)
        {
            var result = new PagingResult<T> { TotalCount = source.Count() };
            if (request == null || request.PageSize <= 0)
            {
                result.AddRange(source.ToList());
                result.Page = 1;
                result.PageSize = result.TotalCount;
                return result;
            }
            int page = request.Page < 1 ? 1 : request.Page;
            result.AddRange(source.Skip((page - 1) * request.PageSize).Take(request.PageSize).ToList());
            result.Page = page;
            result.PageSize = request.PageSize;
            return result;
        }
    }
}
