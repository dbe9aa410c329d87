/*
 * Turns two booleans into one visibility state, showing the view only when both are true.
 */
using Android.Views;
using Core.Binding.Combiners;

namespace Mobile.Droid.miriNex.Converters;

public sealed class BooleanAndVisibilityCombiner : ValueCombiner<bool, bool, ViewStates>
{
    /// <summary>
    /// The only configuration the private constructor allows: both true gives Visible, anything
    /// else gives Gone.
    /// </summary>
    public static readonly BooleanAndVisibilityCombiner TrueToVisibleFalseToGone = 
        new(ViewStates.Visible, ViewStates.Gone);

    private readonly ViewStates _falseValue;
    private readonly ViewStates _trueValue;

    private BooleanAndVisibilityCombiner(ViewStates trueValue, ViewStates falseValue)
    {
        _trueValue = trueValue;
        _falseValue = falseValue;
    }

    /// <summary>
    /// Logical AND, so true with false gives _falseValue and true with true gives _trueValue.
    /// </summary>
    protected override ViewStates Convert(bool first, bool second) =>
        first && second ? _trueValue : _falseValue;
}
