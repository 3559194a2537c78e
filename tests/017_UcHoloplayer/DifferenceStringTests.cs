using CaldaDor.DataModel;
using Xunit;

namespace Tests.UcHoloplayer
{
    public class DifferenceStringTests
    {
        [Fact]
        public void aNullSideTakesTheOthersValue()
        {
            var onlyValue = new DifferenceString(null, "v");
            Assert.Equal("v", onlyValue.description);
            var onlyDescription = new DifferenceString("d", null);
            Assert.Equal("d", onlyDescription.value);
        }
    }
}
