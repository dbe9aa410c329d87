/*
 * Looks flags up by culture info name for bindings. Convert is private here, so callers reach the
 * lookup only through Instance.
 */
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class CultureInfoNameToFlagImageIdConverter : ValueConverter<string, int?>
	{
		public static readonly CultureInfoNameToFlagImageIdConverter Instance =
			new CultureInfoNameToFlagImageIdConverter();

		private CultureInfoNameToFlagImageIdConverter()
		{
		}

		protected override int? TypedConvert(string value, object parameter)
		{
			return Convert(value);
		}

		private static int? Convert(string countryCode)
		{
			// A null name returns null without calling CountryFlags, which leaves the binding with
			// no image id.
			if (countryCode == null)
				return null;

			return CountryFlags.GetImageResourceIdByCultureInfoName(countryCode);
		}
	}
}
