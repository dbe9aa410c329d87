/*
 * Reads an enum-valued styled attribute from a TypedArray, using its integer value.
 */
using Android.Content.Res;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class AttributeSetExtensions
    {
        public static T GetEnum<T>(this TypedArray attributes, int stylableId, T defaultValue)
        {
            // Boxing through object lets generic T become int and back, so T must be an int-backed
            // enum.
            return (T)(object)attributes.GetInt(stylableId, (int)(object)defaultValue);
        }
    }
}
