using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow.Helper
{
    public static partial class ExtentionMethods
    {
        /// <summary>
        /// Runs the asynchronous body on each item in turn, each awaited before the next starts.
        /// </summary>
        public static async Task ForEachAsync<T>(this IEnumerable<T> source, Func<T, Task> body)
        {
            foreach (var item in source)
                await body(item);
        }
    }
}
