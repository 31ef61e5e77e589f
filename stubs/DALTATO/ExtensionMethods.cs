// Stand-in for the maker's DALTATO.ExtensionMethods library: the conditional filter that the data
// layer calls.
using System;
using System.Linq;
using System.Linq.Expressions;

namespace DALTATO.ExtensionMethods
{
    public static class QueryableExtensions
    {
        public static IQueryable<T> WhereIf<T>(this IQueryable<T> source, bool condition, Expression<Func<T, bool>> predicate)
        {
            return condition ? source.Where(predicate) : source;
        }
    }
}
