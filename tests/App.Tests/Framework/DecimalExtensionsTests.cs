/*
 * Checks that TruncateWithPrecision drops digits beyond the precision toward zero, with a negative
 * precision cutting digits left of the decimal point.
 */
using Core.Framework.Extension.Extensions;
using Xunit;

namespace App.Tests.Framework
{
    public class DecimalExtensionsTests
    {
        [Theory]
        [InlineData(12.3456, 2, 12.34)]
        [InlineData(-12.3456, 2, -12.34)]
        [InlineData(123.45, -1, 120)]
        [InlineData(12.9, 0, 12)]
        public void TruncateWithPrecision_cuts_toward_zero(double value, int precision, double expected)
        {
            // -12.3456 gives -12.34, not -12.35, and 123.45 at precision -1 gives 120.
            Assert.Equal((decimal)expected, ((decimal)value).TruncateWithPrecision(precision));
        }
    }
}
