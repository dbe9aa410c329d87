// Stand-in for AndroidX Core's AndroidX.Core.Text.HtmlCompat: forwards to Android.Text.Html.
using Android.Text;

namespace AndroidX.Core.Text
{
	public static class HtmlCompat
	{
		public const int FromHtmlModeLegacy = 0, FromHtmlSeparatorLineBreakParagraph = 1, FromHtmlModeCompact = 63;
		/// <summary>
		/// Always forwards to Html.FromHtml, with no fallback for older platform versions as in
		/// AndroidX.
		/// </summary>
		public static ISpanned FromHtml(string source, int flags) => Html.FromHtml(source, flags);
		public static ISpanned FromHtml(string source, int flags, Html.IImageGetter imageGetter, Html.ITagHandler tagHandler) => Html.FromHtml(source, flags, imageGetter, tagHandler);
	}
}
