/*
 * Reads optional dimensions from a TypedArray, returning null instead of a sentinel default when
 * the attribute is absent.
 */
using System;
using Android.Content.Res;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class TypedArrayExtensions
    {
        public static int? GetDimensionPixelSize(this TypedArray array, int attributeIndex)
        {
            var size = array.GetDimensionPixelSize(attributeIndex, -1);
            // -1 is the absent marker, so an attribute that is actually −1 px also reads as null.
            if (size == -1)
            {
                return null;
            }

            return size;
        }

        public static float? GetNullableFloatDimension(this TypedArray array, int attributeIndex)
        {
            var size = array.GetDimension(attributeIndex, float.MinValue);
            // float.MinValue is the absent marker, and the result is null only when the read value
            // equals it.
            if (Math.Abs(size - float.MinValue) < float.Epsilon)
            {
                return null;
            }

            return size;
        }
    }
}
