/*
 * Checks the Area extension and the mapping methods, which return a listed result for known inputs
 * and -1 otherwise.
 */
extern alias Library;

using Iron.BarCode.Extensions;
using SixLabors.ImageSharp;
using Xunit;

namespace Extensions.Tests
{
    public class HelperTests
    {
        [Fact]
        public void Area_IsTheRectanglesArea()
        {
            Assert.Equal(12f, new RectangleF(1f, 2f, 3f, 4f).Area());
        }

        [Fact]
        public void ValueMapsGiveAListedCaseAndTheDefault()
        {
            // MapValue returns -27 for 10, and 11 falls through to the default of -1.
            Assert.Equal(-27, krkpqm.MapValue(10));
            Assert.Equal(-1, krkpqm.MapValue(11));
            // The framework has attributes of the same names, hence the alias.
            // MapValue shifts its input by 8 before matching, so 13 is case 5.
            Assert.Equal(-8, Library::System.Runtime.CompilerServices.IsReadOnlyAttribute.MapValue(13));
            // After the shift, 5 matches no case and gives the default of -1.
            Assert.Equal(-1, Library::System.Runtime.CompilerServices.IsReadOnlyAttribute.MapValue(5));
            Assert.Equal(-17, Library::System.Runtime.CompilerServices.RefSafetyRulesAttribute.MapFlag(42));
            Assert.Equal(-24, Library::System.Runtime.CompilerServices.RefSafetyRulesAttribute.MapFlag(50));
            // MapFlag maps 42 to -17 and 50 to -24, and 0 falls through to -1.
            Assert.Equal(-1, Library::System.Runtime.CompilerServices.RefSafetyRulesAttribute.MapFlag(0));
        }
    }
}
