/*
 * Formats a MarginLevel for display by passing it to the ToStringWithPercent extension. The
 * binding parameter is ignored, and callers share the single Instance because the constructor is
 * private.
 */
using Core.Binding.Converters;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class MarginLevelToStringConverter : ValueConverter<MarginLevel, string>
    {
        public static readonly MarginLevelToStringConverter Instance = new MarginLevelToStringConverter();

        MarginLevelToStringConverter()
        {
        }

        protected override string TypedConvert(MarginLevel value, object parameter)
        {
            return value.ToStringWithPercent();
        }
    }
}
