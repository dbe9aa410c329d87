// Stand-in for Mono.Android's Java.Util.Regex.Pattern: a compiled regular expression (run by .NET's Regex).
namespace Java.Util.Regex
{
	public sealed class Pattern : Java.Lang.Object
	{
		Pattern(string regex) { Regex = new System.Text.RegularExpressions.Regex(regex); }

		public System.Text.RegularExpressions.Regex Regex { get; }

		public static Pattern Compile(string regex) => new Pattern(regex);

		public string InvokePattern() => Regex.ToString();
	}
}
