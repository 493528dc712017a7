using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

// The engine stand-in's frame loop, player prefs and the native SDK stand-in are process-wide: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
// The app's start loads its scene as on a new device (the start and the screens shown in the running app): it runs first, before other tests leave their objects behind.
[assembly: TestCollectionOrderer("BravoNor.Tests.AppStartFirst", "BravoNor.Tests")]

namespace BravoNor.Tests
{
    public class AppStartFirst : ITestCollectionOrderer
    {
        public const string Collection = "AppStart";

        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName == Collection ? 0 : 1);
        }
    }
}
