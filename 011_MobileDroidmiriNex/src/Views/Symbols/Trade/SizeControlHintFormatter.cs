/*
 * Returns the localized quantity label followed by the value in brackets, e.g. "0.01" gives "label
 * (0.01)".
 */
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade;

public static class SizeControlHintFormatter
{
    public static string Format(string value)
    {
        return $"{MobileStrings.Quantity} ({value})";
    }
}
