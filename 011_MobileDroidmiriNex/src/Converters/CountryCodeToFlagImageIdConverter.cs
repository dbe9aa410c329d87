/*
 * Converts a country code to a nullable flag image id. The public static Convert gives other code
 * the same lookup without going through a binding.
 */
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class CountryCodeToFlagImageIdConverter : ValueConverter<string, int?>
	{
		public static readonly CountryCodeToFlagImageIdConverter Instance = new CountryCodeToFlagImageIdConverter();

		private CountryCodeToFlagImageIdConverter()
		{
		}

		protected override int? TypedConvert(string value, object parameter)
		{
			return Convert(value);
		}

		public static int? Convert(string countryCode)
		{
			// A null code returns null, meaning no flag, before CountryFlags is called.
			if (countryCode == null)
				return null;

			return CountryFlags.GetImageResourceIdByCountryCode(countryCode);
		}
	}
}
