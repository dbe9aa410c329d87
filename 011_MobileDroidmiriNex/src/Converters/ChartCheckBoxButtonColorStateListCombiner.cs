/*
 * Builds a two-state ColorStateList for a chart check box button from the colours for its checked
 * and unchecked states.
 */
using Android.Content.Res;
using Core.Binding.Combiners;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters;

public sealed class ChartCheckBoxButtonColorStateListCombiner : ValueCombiner<Argb, Argb, ColorStateList>
{
    public static readonly ChartCheckBoxButtonColorStateListCombiner Instance = new();

    private ChartCheckBoxButtonColorStateListCombiner()
    {
    }

    protected override ColorStateList Convert(Argb checkedArgb, Argb uncheckedArgb)
    {
        // A negated attribute id matches views that are not in that state. ColorStateList takes
        // the first matching entry, so the checked entry comes first and the second entry covers
        // every unchecked view.
        var states = new[] { new[] { Android.Resource.Attribute.StateChecked }, new[] { -Android.Resource.Attribute.StateChecked } };
        var colors = new[] { (int)checkedArgb.ToAndroidColor(), (int)uncheckedArgb.ToAndroidColor() };
        return new ColorStateList(states, colors);
    }
}
