/*
 * Joins words with single spaces into one spannable text and gives each word its own typeface
 * style span.
 */
using System.Linq;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class StringsToSpanTextConverter : ValueConverter<string[], Java.Lang.ICharSequence>
	{
		public static readonly StringsToSpanTextConverter Instance = new StringsToSpanTextConverter();

		private StringsToSpanTextConverter()
		{
		}

		protected override Java.Lang.ICharSequence TypedConvert(string[] value, object parameter)
		{
			// On the binding path every word gets Normal style, and a null array throws inside
			// Select.
			return Convert(value, value.Select(_ => TypefaceStyle.Normal).ToArray());
		}

		/// <summary>
		/// styles needs at least as many entries as value, or the loop throws when it indexes past
		/// the end.
		/// </summary>
		public Java.Lang.ICharSequence Convert(string[] value, TypefaceStyle[] styles)
		{
			var result = new SpannableStringBuilder(string.Join(" ", value));
			var beginIndex = 0;

			for (var i = 0; i < value.Length; i++)
			{
				var word = value[i];
				// ExclusiveExclusive stops text inserted at a word's edges from taking on that
				// word's style.
				result.SetSpan(new StyleSpan(styles[i]), beginIndex, beginIndex + word.Length, SpanTypes.ExclusiveExclusive);
				// The +1 skips the joining space, so for ["Buy", "EURUSD"] the spans cover 0-3 and
				// 4-10 of "Buy EURUSD".
				beginIndex += word.Length + 1;
			}

			return result;
		}
	}
}
