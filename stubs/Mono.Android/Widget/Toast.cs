// Stand-in for Mono.Android's Android.Widget.Toast: a shown toast is written to the log (standard error)
// and kept as the last toast shown, so a run can be read.
using Android.Content;

namespace Android.Widget
{
	public enum ToastLength { Short = 0, Long = 1 }

	public class Toast : Java.Lang.Object
	{
		Toast(Context context, string text, ToastLength duration) { Context = context; Text = text; Duration = duration; }
		public Context Context { get; }
		public string Text { get; }
		public ToastLength Duration { get; }
		/// <summary>The toast shown last, while the app runs.</summary>
		public static Toast LastShown { get; private set; }
		public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context, text, duration);
		public void Show() { LastShown = this; Android.Util.Log.Info("Toast", Text); }
	}
}
