/*
 * Formats a MarginLevel for display with the ToStringWithPercentAndHint extension, ignoring the
 * binding parameter. It differs from MarginLevelToStringConverter only in the extension it calls.
 */
using Core.Binding.Converters;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class MarginLevelToStringWithHintConverter: ValueConverter<MarginLevel, string>
    {
        public static readonly MarginLevelToStringWithHintConverter Instance = new MarginLevelToStringWithHintConverter();

        MarginLevelToStringWithHintConverter()
        {
        }

        protected override string TypedConvert(MarginLevel value, object parameter)
        {
            return value.ToStringWithPercentAndHint();
        }
    }
}
