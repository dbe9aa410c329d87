// Stand-in for Mono.Android's Android.Text.FromHtmlOptions (the flags of Html.FromHtml, as Html's int constants).
using System;

namespace Android.Text
{
	[Flags]
	public enum FromHtmlOptions { ModeLegacy = 0, SeparatorLineBreakParagraph = 1, ModeCompact = 63 }
}
