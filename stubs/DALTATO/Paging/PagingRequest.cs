// Stand-in for the paging request of the maker's DALTATO.ExtensionMethods.Paging library: the page
// that a search asks for.
namespace DALTATO.ExtensionMethods.Paging
{
    public class PagingRequest
    {
        public int Page { get; set; }

        public int PageSize { get; set; }
    }
}
