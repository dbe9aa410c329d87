/*
 * Packs a boolean and an Argb colour into one Tuple, so a single binding target receives both
 * values together. The private constructor leaves the static Instance as the only object.
 */
using System;
using Core.Binding.Combiners;
using Core.Framework.Extension.System;

namespace Mobile.Droid.miriNex.Converters;

public sealed class BooleanAndArgbCombiner : ValueCombiner<bool, Argb, Tuple<bool, Argb>>
{
    public static readonly BooleanAndArgbCombiner Instance = new();

    private BooleanAndArgbCombiner()
    {
    }

    protected override Tuple<bool, Argb> Convert(bool booleanValue, Argb argbValue)
    {
        return new Tuple<bool, Argb>(booleanValue, argbValue);
    }
}
