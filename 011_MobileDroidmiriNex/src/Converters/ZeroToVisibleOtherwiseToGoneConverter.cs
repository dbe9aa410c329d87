/*
 * Turns the test value == 0 into a visibility through the ToViewState extension. A count of 0
 * gives the true state, and any other number, negatives included, gives the false state.
 */
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class ZeroToVisibleOtherwiseToGoneConverter : ValueConverter<int, ViewStates>
    {
        public static readonly ZeroToVisibleOtherwiseToGoneConverter Instance =
            new ZeroToVisibleOtherwiseToGoneConverter();

        ZeroToVisibleOtherwiseToGoneConverter()
        {
        }

        protected override ViewStates TypedConvert(int value, object parameter)
        {
            return (value == 0).ToViewState();
        }
    }
}
