/*
 * Checks that ItemRange.Contains counts both ends as inside. It also checks that a range whose
 * first value is larger than its second contains no index at all, including its own ends.
 */
using Xunit;

namespace SolveTra.Tests
{
    public class ItemRangeTests
    {
        [Fact]
        public void ContainsIncludesBothEndsAndAReversedRangeContainsNothing()
        {
            var range = new ItemRange(2, 5);
            var reversed = new ItemRange(5, 2);

            Assert.False(range.Contains(1));
            Assert.True(range.Contains(2));
            Assert.True(range.Contains(5));
            Assert.False(range.Contains(6));
            Assert.False(reversed.Contains(2));
            Assert.False(reversed.Contains(3));
            Assert.False(reversed.Contains(5));
        }
    }
}
