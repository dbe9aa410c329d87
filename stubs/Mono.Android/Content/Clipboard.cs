// Stand-in for Mono.Android's Android.Content.ClipboardManager and ClipData: the device's one clipboard, in memory.
namespace Android.Content
{
	public class ClipboardManager : Java.Lang.Object
	{
		internal static ClipboardManager Device { get; } = new ClipboardManager();
		public ClipData PrimaryClip { get; set; }
		public bool HasPrimaryClip => PrimaryClip != null;
	}

	public class ClipData : Java.Lang.Object
	{
		ClipData(string label, string text) { Label = label; Text = text; }
		public string Label { get; }
		public string Text { get; }
		public static ClipData NewPlainText(string label, string text) => new ClipData(label, text);
	}
}
