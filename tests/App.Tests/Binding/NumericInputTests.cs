/*
 * Runs NumericValidator over typed text for two limits on decimals, checking for digits only, one
 * point, a leading minus and the count of digits after the point.
 */
using Mobile.ViewModels.Controls.Input;
using Xunit;

namespace App.Tests.Binding
{
    // What numeric inputs (DecimalInputFilter) let the user type.
    public class NumericInputTests
    {
        /// <summary>
        /// Supplies the limit on digits after the point that the validator reads.
        /// </summary>
        private sealed class Digits : INumericValidatorParametersProvider
        {
            public int MaxDigitsAfterDot { get; set; }
        }

        /// <summary>
        /// A trailing point is accepted while decimals are allowed, so "12." passes with 2 and
        /// fails with 0. Empty text always passes.
        /// </summary>
        [Theory]
        [InlineData(2, "", true)]
        [InlineData(2, "12", true)]
        [InlineData(2, "-12.34", true)]
        [InlineData(2, "12.", true)]
        [InlineData(2, "12.345", false)]
        [InlineData(2, "1.2.3", false)]
        [InlineData(2, "1-2", false)]
        [InlineData(2, "12a", false)]
        [InlineData(0, "12.", false)]
        [InlineData(0, "12", true)]
        public void Digits_one_point_a_leading_minus_and_no_more_decimals_than_allowed(int maxDigitsAfterDot, string input, bool valid)
        {
            Assert.Equal(valid, new NumericValidator(new Digits { MaxDigitsAfterDot = maxDigitsAfterDot }).Validate(input));
        }
    }
}
