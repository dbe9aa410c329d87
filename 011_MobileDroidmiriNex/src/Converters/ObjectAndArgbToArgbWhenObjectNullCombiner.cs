/*
 * Passes the Argb colour through only while the object is null. Once the object is set, the result
 * is a null Argb?, so null with red gives red, and any object with red gives null.
 */
using System;
using Core.Binding.Combiners;
using Core.Framework.Extension.System;

namespace Mobile.Droid.miriNex.Converters;

public sealed class ObjectAndArgbToArgbWhenObjectNullCombiner : ValueCombiner<object?, Argb, Argb?>
{
    public static readonly ObjectAndArgbToArgbWhenObjectNullCombiner Instance = new();

    private ObjectAndArgbToArgbWhenObjectNullCombiner()
    {
    }

    protected override Argb? Convert(object? objectValue, Argb argbValue) =>
        objectValue == null ? argbValue : default(Argb?);
}
