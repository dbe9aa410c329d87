// Stand-in for AndroidX SwipeRefreshLayout: a container whose pull-to-refresh gesture the host raises as Refresh; Refreshing
// is the spinner's state, kept in memory.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.SwipeRefreshLayout.Widget
{
	[Register("androidx/swiperefreshlayout/widget/SwipeRefreshLayout", DoNotGenerateAcw = true)]
	public class SwipeRefreshLayout : FrameLayout
	{
		public SwipeRefreshLayout(Context context) : base(context) { }
		public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected SwipeRefreshLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public bool Refreshing { get; set; }

		public event EventHandler Refresh;

		/// <summary>The user pulled the content down: the spinner shows and Refresh is raised.</summary>
		public void PerformRefresh()
		{
			Refreshing = true;
			Refresh?.Invoke(this, EventArgs.Empty);
		}
	}
}
