using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Xunit;
using Xunit.Abstractions;

// The programs' settings files (Cy.config, logs) sit beside the test dll and are shared by the
// code under test, so test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
// xunit's own order depends on the dll's path; by name, every checkout runs the classes in one order.
[assembly: TestCollectionOrderer("Enterprise.Tests.CollectionsByName", "Enterprise.Tests")]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Enterprise.Tests
{
    internal static class TestSettings
    {
        /// <summary>
        /// Servers and listeners started by earlier tests keep pool threads busy; the code under
        /// test hands its writes to the pool, so the pool starts with enough threads.
        /// </summary>
        [ModuleInitializer]
        internal static void Init()
        {
            ThreadPool.SetMinThreads(256, 256);
        }
    }

    public class CollectionsByName : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName, System.StringComparer.Ordinal);
        }
    }
}
