using System.IO;
using Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Workflow.Tests
{
    /// <summary>
    /// Each test composes the program as the example does, on fresh databases of its own folder.
    /// </summary>
    public static class TestComposition
    {
        public static Composition New(string name)
        {
            return new Composition(Path.Combine(Path.GetTempPath(), "workflow-tests", name));
        }
    }
}
