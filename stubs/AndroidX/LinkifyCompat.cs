// Stand-in for AndroidX Core's AndroidX.Core.Text.Util.LinkifyCompat: marks the links of a TextView's text with URLSpans,
// the web addresses as Linkify does, or the matches of a pattern prefixed with a scheme (e.g. "tel:").
using System.Text.RegularExpressions;
using Android.Text;
using Android.Text.Util;
using Android.Widget;

namespace AndroidX.Core.Text.Util
{
	public static class LinkifyCompat
	{
		public static bool AddLinks(TextView text, MatchOptions mask) => Linkify.AddLinks(text, mask);

		public static void AddLinks(TextView text, Java.Util.Regex.Pattern pattern, string scheme)
		{
			var matches = pattern.Regex.Matches(text.Text);
			if (matches.Count == 0) return;
			var spannable = new SpannableString(text.TextFormatted);
			foreach (Match m in matches)
				spannable.SetSpan(new Android.Text.Style.URLSpan(scheme + m.Value), m.Index, m.Index + m.Length, SpanTypes.ExclusiveExclusive);
			text.SetText(spannable, TextView.BufferType.Spannable);
		}
	}
}
