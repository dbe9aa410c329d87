// Stand-in for Mono.Android's Android.Text.Util.Linkify: finds web addresses in a TextView's text and
// marks them with URLSpans (the text becomes spannable), as Android's Linkify does.
using System;
using System.Text.RegularExpressions;
using Android.Widget;

namespace Android.Text.Util
{
	[Flags]
	public enum MatchOptions { WebUrls = 1, EmailAddresses = 2, PhoneNumbers = 4, MapAddresses = 8, All = 15 }

	public static class Linkify
	{
		static readonly Regex WebUrl = new(@"\b((https?://)|(www\.))[^\s<>""]+[^\s<>"".,;:!?)\]]", RegexOptions.IgnoreCase | RegexOptions.Compiled);

		/// <summary>Returns whether any link was found.</summary>
		public static bool AddLinks(TextView text, MatchOptions mask)
		{
			if ((mask & MatchOptions.WebUrls) == 0) return false;
			var value = text.Text;
			var matches = WebUrl.Matches(value);
			if (matches.Count == 0) return false;
			var spannable = new SpannableString(text.TextFormatted);
			foreach (Match m in matches)
			{
				var url = m.Value.StartsWith("www.", StringComparison.OrdinalIgnoreCase) ? "http://" + m.Value : m.Value;
				spannable.SetSpan(new Style.URLSpan(url), m.Index, m.Index + m.Length, SpanTypes.ExclusiveExclusive);
			}
			text.SetText(spannable, TextView.BufferType.Spannable);
			return true;
		}
	}
}
