/*
 * Narrows a double to float; the float overload returns its input, so ToFloat can be called on
 * either type.
 */
namespace Mobile.Droid.miriNex.Extensions;

public static class DoubleExtensions
{
    public static float ToFloat(this double doubleValue)
    {
        return (float)doubleValue;
    }

    public static float ToFloat(this float floatValue) => floatValue;
}
