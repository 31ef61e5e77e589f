using System.Text.RegularExpressions;
using RazorLight;

namespace BLL.Workflow.Helper
{
    /// <summary>
    /// Rendering of the Razor templates kept in the database, and their plain-text form.
    /// </summary>
    public static partial class ExtentionMethods
    {
        private static readonly RazorLightEngine RazorEngine = new RazorLightEngineBuilder()
            .UseNoProject()
            .SetOperatingAssembly(typeof(ExtentionMethods).Assembly)
            .UseMemoryCachingProvider()
            .DisableEncoding()
            .Build();

        /// <summary>
        /// Renders the Razor template over the model, which the template reads as Model. A template
        /// is compiled once and kept, its own text being its key. Values are written as they are, not
        /// HTML-encoded, so Arabic names stay readable in the plain-text message too.
        /// </summary>
        public static string RazorParse(this string template, object model)
        {
            return RazorEngine.CompileRenderStringAsync(template, template, model).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The text with its HTML tags removed.
        /// </summary>
        public static string HTMLStripper(this string html)
        {
            return Regex.Replace(html, "<.*?>", string.Empty);
        }
    }
}
