/*
 * Chooses the text direction for an editable string field: password fields always lay out left to
 * right, and every other kind follows the locale, so a right-to-left locale affects only the
 * non-password fields.
 */
using Android.Views;
using Core.Binding.Converters;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class StringPropertyKindToTextDirectionConverter : ValueConverter<StringPropertyKind, TextDirection>
	{
		public static readonly StringPropertyKindToTextDirectionConverter Instance = new StringPropertyKindToTextDirectionConverter();

		private StringPropertyKindToTextDirectionConverter()
		{
		}

		protected override TextDirection TypedConvert(StringPropertyKind value, object parameter)
		{
			return value == StringPropertyKind.Password ? TextDirection.Ltr : TextDirection.Locale;
		}
	}
}
