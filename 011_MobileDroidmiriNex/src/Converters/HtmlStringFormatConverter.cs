/*
 * Parses an HTML string and returns only its visible text, or null for null input.
 */
using Android.OS;
using Android.Text;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	/// <summary>
	///     Converts html formatting into text formatting
	/// </summary>
	public sealed class HtmlStringFormatConverter : ValueConverter<string, string>
	{
		public static readonly HtmlStringFormatConverter Instance = new HtmlStringFormatConverter();

		private HtmlStringFormatConverter()
		{
		}

		protected override string TypedConvert(string value, object parameter)
		{
			if (value == null)
				return null;

			// From API 24 the options overload is used, and legacy mode matches the output of the
			// one-argument overload that older versions call.
			var fromHtml = Build.VERSION.SdkInt >= BuildVersionCodes.N
				? Html.FromHtml(value, FromHtmlOptions.ModeLegacy)
				: Html.FromHtml(value);
			// ToString drops the spans, so "<b>Hi</b> &amp; bye" comes back as "Hi & bye".
			return new SpannableString(fromHtml).ToString();
		}
	}
}
