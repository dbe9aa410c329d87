/*
 * Context helpers for reading XML styled attributes in the caller's own order and for telling
 * light mode from dark mode. ObtainUnsortedStyledAttributes sorts the requested attribute ids and
 * asks Android for them. It wraps the result in DisposableTypedArray along with a map from each
 * caller index to that id's slot in the sorted result, and every getter on the wrapper goes
 * through the map. Disposing the wrapper recycles the TypedArray, so it belongs in a using block.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Common.Domain.Application.Themes;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class AndroidContextExtensions
    {
        [Obsolete("Use explicit view properties in C# code instead of attributes in XML.")]
        public static DisposableTypedArray ObtainUnsortedStyledAttributes(this Context context, IAttributeSet set, int[] attrs)
        {
            // Android needs the ids sorted; the caller's indexes keep the order it wrote.
            var sorted = (int[])attrs.Clone();
            // The sort runs on a clone so the caller's array stays unsorted, because its order is
            // what the caller's indexes refer to.
            Array.Sort(sorted);
            // Each caller index maps to the id's slot in the sorted copy: attrs {30, 10, 20} sorts
            // to {10, 20, 30}, giving positions {2, 0, 1}, so index 0 reads slot 2. Array.IndexOf
            // returns the first match, so every copy of a repeated id maps to the same slot.
            return new DisposableTypedArray(context.ObtainStyledAttributes(set, sorted), System.Array.ConvertAll(attrs, a => System.Array.IndexOf(sorted, a)));
        }
        
        public static Theme GetTheme(this Context context)
        {
            var uiMode = context.Resources?.Configuration?.UiMode;
            // Missing resources or configuration fall back to the light theme.
            if (uiMode == null) return Theme.Light;

            // Only the night bits count, and a value that is neither yes nor no, such as
            // undefined, also gives the light theme.
            return (uiMode.Value & UiMode.NightMask) switch
            {
                UiMode.NightNo => Theme.Light,
                UiMode.NightYes => Theme.Dark,
                _ => Theme.Light
            };
        }

        public readonly struct DisposableTypedArray : IDisposable
        {
            private readonly int[] _positions;

            public DisposableTypedArray(TypedArray array, int[] positions = null)
            {
                Array = array;
                _positions = positions;
            }

            /// <summary>
            /// Without a position map, indexes pass through unchanged.
            /// </summary>
            private int P(int index) => _positions == null ? index : _positions[index];

            public TypedArray Array { get; }

            public int GetInt(int index, int defaultValue)
            {
                return Array.GetInt(P(index), defaultValue);
            }

            public int GetInteger(int index, int defaultValue)
            {
                return Array.GetInteger(P(index), defaultValue);
            }

            public TEnum GetEnum<TEnum>(int index, TEnum defaultValue) where TEnum : struct , IComparable, IFormattable, IConvertible
            {
                // A stored -1 reads the same as a missing attribute and yields defaultValue.
                var index1 = GetInteger(index, -1);
                return index1 != -1
                    ? (TEnum)(object)index1
                    : defaultValue;
            }

            public int GetResourceId(int index, int defaultValue = 0)
            {
                return Array.GetResourceId(P(index), defaultValue);
            }

            public float GetDimension(int index, int defaultValue)
            {
                return Array.GetDimension(P(index), defaultValue);
            }

            public string GetText(int index)
            {
                return Array.GetText(P(index));
            }

            public Color GetColor(int dateTimeLineViewForegroundColor, int i)
            {
                return Array.GetColor(P(dateTimeLineViewForegroundColor), i);
            }

            public string GetString(int index)
            {
                return Array.GetString(P(index));
            }

            public bool GetBoolean(int index, bool defaultValue = false)
            {
                return Array.GetBoolean(P(index), defaultValue);
            }

            public float? GetNullableFloatDimension(int index)
            {
                return Array.GetNullableFloatDimension(P(index));
            }

            public int GetDimensionPixelOffset(int index, int defaultValue = 0)
            {
                return Array.GetDimensionPixelOffset(P(index), defaultValue);
            }

            public void Dispose()
            {
                Array.Recycle();
            }
        }
    }
}
