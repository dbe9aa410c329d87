// Stand-in for Mono.Android's Android.Views.View.FocusSearch (moved here from EditText: Android has it on every view).
using Android.Widget;

namespace Android.Views
{
	public partial class View
	{
		/// <summary>The next focusable view in that direction: the next focusable text field of the window, in tree order.</summary>
		public View FocusSearch(FocusSearchDirection direction)
		{
			var all = new System.Collections.Generic.List<View>();
			void Walk(View v) { if (v is EditText { Visibility: ViewStates.Visible, Enabled: true }) all.Add(v); if (v is ViewGroup g) for (int i = 0; i < g.ChildCount; i++) Walk(g.GetChildAt(i)); }
			Walk(RootView);
			int at = all.IndexOf(this);
			int next = direction is FocusSearchDirection.Down or FocusSearchDirection.Forward or FocusSearchDirection.Right ? at + 1 : at - 1;
			return next >= 0 && next < all.Count ? all[next] : null;
		}
	}
}
