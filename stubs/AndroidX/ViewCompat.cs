// Stand-in for AndroidX Core (androidx.core.view.ViewCompat): the compatibility helpers the app calls, done on the host's views.
namespace AndroidX.Core.View
{
	public static class ViewCompat
	{
		public static void SetPaddingRelative(global::Android.Views.View view, int start, int top, int end, int bottom) => view.SetPaddingRelative(start, top, end, bottom);
	}
}
