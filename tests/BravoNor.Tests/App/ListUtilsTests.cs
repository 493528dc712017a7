using System.Collections.Generic;
using BravoNor.Common;
using Xunit;

namespace BravoNor.Tests.App
{
    public class ListUtilsTests
    {
        [Fact]
        public void Cycling_to_an_element_the_list_does_not_hold_leaves_the_list_unchanged()
        {
            var list = new List<string> { "a", "b", "c" };
            ListUtils.CycleElementToFrontOfList(list, "d");
            Assert.Equal(new[] { "a", "b", "c" }, list);
        }
    }
}
