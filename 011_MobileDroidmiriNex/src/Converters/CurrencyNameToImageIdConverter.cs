/*
 * Maps a currency code to its icon resource id through a switch over fixed three-letter codes, and
 * returns EmptyIcon when no icon exists. The static Convert serves callers outside bindings.
 */
using System;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class CurrencyNameToImageIdConverter : ValueConverter<string, int>
	{
		/// <summary>
		/// Android treats 0 as "no resource", so callers can compare the result with this constant
		/// to detect a missing icon.
		/// </summary>
		public const int EmptyIcon = 0;

		public static readonly CurrencyNameToImageIdConverter Instance = new CurrencyNameToImageIdConverter();

		private CurrencyNameToImageIdConverter()
		{
		}

		protected override int TypedConvert(string currencyName, object parameter)
		{
			return Convert(currencyName);
		}

		public static int Convert(string currencyName)
		{
			// Matching is exact and case-sensitive: "EUR" finds its icon, while "eur", " EUR" and
			// null all fall through to the default.
			switch (currencyName)
			{
				case "AUD":
					return 2131165536;
				case "CAD":
					return 2131165537;
				case "CHF":
					return 2131165538;
				case "CNH":
					return 2131165539;
				case "CZK":
					return 2131165540;
				case "DKK":
					return 2131165541;
				case "EUR":
					return 2131165542;
				case "GBP":
					return 2131165543;
				case "HKD":
					return 2131165544;
				case "HUF":
					return 2131165545;
				case "JPY":
					return 2131165546;
				case "MXN":
					return 2131165547;
				case "NOK":
					return 2131165548;
				case "NZD":
					return 2131165549;
				case "PLN":
					return 2131165550;
				case "RUB":
					return 2131165551;
				case "SEK":
					return 2131165552;
				case "SGD":
					return 2131165553;
				case "THB":
					return 2131165554;
				case "TRY":
					return 2131165555;
				case "USD":
					return 2131165556;
				case "ZAR":
					return 2131165557;
				default:
					// Unknown codes return 0 instead of throwing, unlike the enum-based
					// converters.
					return EmptyIcon;
			}
		}
	}
}
