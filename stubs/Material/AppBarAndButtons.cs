// Stand-in for Google's Material Components for Android: AppBarLayout, MaterialButton and the floating action
// buttons, holding their state in memory (expanded/collapsed, icon, extended/shrunk).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.AppBar
{
	/// <summary>A vertical bar of toolbars that scrolls with the content: expanding or collapsing moves its offset (0 expanded,
	/// minus its height collapsed) and tells the offset listeners.</summary>
	[Register("com/google/android/material/appbar/AppBarLayout", DoNotGenerateAcw = true)]
	public class AppBarLayout : LinearLayout
	{
		public AppBarLayout(Context context) : base(context) { Orientation = Orientation.Vertical; }
		public AppBarLayout(Context context, IAttributeSet attrs) : base(context, attrs) { Orientation = Orientation.Vertical; }
		protected AppBarLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public bool IsExpanded { get; private set; } = true;
		public int Offset { get; private set; }
		/// <summary>
		/// Here this is the whole height of the bar; Material sums the heights of the children
		/// whose scroll flags include scroll.
		/// </summary>
		public int TotalScrollRange => Height;
		public event EventHandler<OffsetChangedEventArgs> OffsetChanged;
		public void SetExpanded(bool expanded) => SetExpanded(expanded, true);
		/// <summary>Not animated here: the bar is at its new offset at once.</summary>
		public void SetExpanded(bool expanded, bool animate)
		{
			IsExpanded = expanded;
			var offset = expanded ? 0 : -TotalScrollRange;
			if (offset == Offset) return;
			Offset = offset;
			OffsetChanged?.Invoke(this, new OffsetChangedEventArgs(this, offset));
		}
		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

		public class OffsetChangedEventArgs : EventArgs
		{
			public OffsetChangedEventArgs(AppBarLayout appBarLayout, int verticalOffset) { AppBarLayout = appBarLayout; VerticalOffset = verticalOffset; }
			public AppBarLayout AppBarLayout { get; }
			public int VerticalOffset { get; }
		}

		public new class LayoutParams : LinearLayout.LayoutParams
		{
			public const int ScrollFlagNoScroll = 0, ScrollFlagScroll = 1, ScrollFlagExitUntilCollapsed = 2, ScrollFlagEnterAlways = 4, ScrollFlagEnterAlwaysCollapsed = 8, ScrollFlagSnap = 16;
			public LayoutParams(int width, int height) : base(width, height) { }
			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
			{
				foreach (var f in (attrs?.GetAttributeValue(null, "layout_scrollFlags") ?? "").Split('|'))
					ScrollFlags |= f.Trim() switch { "scroll" => ScrollFlagScroll, "exitUntilCollapsed" => ScrollFlagExitUntilCollapsed, "enterAlways" => ScrollFlagEnterAlways, "enterAlwaysCollapsed" => ScrollFlagEnterAlwaysCollapsed, "snap" => ScrollFlagSnap, _ => 0 };
			}
			public int ScrollFlags { get; set; }
		}
	}
}

namespace Google.Android.Material.Button
{
	[Register("com/google/android/material/button/MaterialButton", DoNotGenerateAcw = true)]
	public class MaterialButton : AndroidX.AppCompat.Widget.AppCompatButton
	{
		public MaterialButton(Context context) : base(context) { }
		public MaterialButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
		/// <summary>
		/// The style attribute is dropped here, where Material applies it.
		/// </summary>
		public MaterialButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected MaterialButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public Drawable Icon { get; set; }
		/// <summary>The icon from a drawable resource; 0 removes it.</summary>
		public void SetIconResource(int iconResourceId) => Icon = iconResourceId == 0 ? null : Context.GetDrawable(iconResourceId);
		public global::Android.Content.Res.ColorStateList StrokeColor { get; set; }
		public global::Android.Content.Res.ColorStateList IconTint { get; set; }
		public int CornerRadius { get; set; }
	}
}

namespace Google.Android.Material.FloatingActionButton
{
	[Register("com/google/android/material/floatingactionbutton/FloatingActionButton", DoNotGenerateAcw = true)]
	public class FloatingActionButton : ImageButton
	{
		public FloatingActionButton(Context context) : base(context, null) { }
		public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected FloatingActionButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		/// <summary>
		/// Show and Hide switch visibility at once here, where Material animates the change.
		/// </summary>
		public void Show() => Visibility = ViewStates.Visible;
		public void Hide() => Visibility = ViewStates.Gone;
	}

	/// <summary>A floating button with icon and text; shrunk it shows only the icon.</summary>
	[Register("com/google/android/material/floatingactionbutton/ExtendedFloatingActionButton", DoNotGenerateAcw = true)]
	public class ExtendedFloatingActionButton : Google.Android.Material.Button.MaterialButton
	{
		public ExtendedFloatingActionButton(Context context) : base(context) { }
		public ExtendedFloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected ExtendedFloatingActionButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public bool Extended { get; private set; } = true;
		/// <summary>
		/// Only the flag changes here; the width and text stay as they are, unlike Material, which
		/// animates the button down to its icon.
		/// </summary>
		public void Shrink() => Extended = false;
		public void Extend() => Extended = true;
		public void Show() => Visibility = ViewStates.Visible;
		public void Hide() => Visibility = ViewStates.Gone;
	}
}
