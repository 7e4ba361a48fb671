using Xunit;

namespace SolveTra.Tests
{
    public class ItemRangeTests
    {
        [Fact]
        public void ContainsIncludesBothEnds()
        {
            var range = new ItemRange(2, 5);

            Assert.False(range.Contains(1));
            Assert.True(range.Contains(2));
            Assert.True(range.Contains(5));
            Assert.False(range.Contains(6));
        }

        [Fact]
        public void ReversedRangeContainsNothing()
        {
            var range = new ItemRange(5, 2);

            Assert.False(range.Contains(2));
            Assert.False(range.Contains(3));
            Assert.False(range.Contains(5));
        }
    }
}
