// Stand-in for AndroidX ConstraintLayout helpers (Group, Guideline, layout params), Core widgets (NestedScrollView,
// EdgeEffectCompat, ImageViewCompat) and ViewPager2 paging: state kept in memory; constraints are not solved.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.ConstraintLayout.Widget
{
	/// <summary>Shows or hides, with itself, the views its constraint_referenced_ids name.</summary>
	[Register("androidx/constraintlayout/widget/Group", DoNotGenerateAcw = true)]
	public class Group : View
	{
		readonly string[] referenced;
		public Group(Context context) : base(context) { referenced = new string[0]; }
		public int[] GetReferencedIds() => System.Array.ConvertAll(referenced, n => Context.Resources.GetIdentifier(n, "id", null));
		public Group(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			referenced = (attrs?.GetAttributeValue(null, "constraint_referenced_ids") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		}
		public override ViewStates Visibility
		{
			get => base.Visibility;
			set
			{
				base.Visibility = value;
				if (Parent is ViewGroup parent)
					foreach (var name in referenced)
						if (parent.FindViewById<View>(Context.Resources.GetIdentifier(name, "id", null)) is { } v) v.Visibility = value;
			}
		}
	}

	/// <summary>An invisible line the layout places other views against.</summary>
	[Register("androidx/constraintlayout/widget/Guideline", DoNotGenerateAcw = true)]
	public class Guideline : View
	{
		public Guideline(Context context) : base(context) { }
		public Guideline(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public void SetGuidelineBegin(int margin) { if (LayoutParameters is ConstraintLayout.LayoutParams p) { p.GuideBegin = margin; p.GuideEnd = -1; p.GuidePercent = -1; } }
		public void SetGuidelineEnd(int margin) { if (LayoutParameters is ConstraintLayout.LayoutParams p) { p.GuideEnd = margin; p.GuideBegin = -1; p.GuidePercent = -1; } }
		public void SetGuidelinePercent(float ratio) { if (LayoutParameters is ConstraintLayout.LayoutParams p) { p.GuidePercent = ratio; p.GuideBegin = -1; p.GuideEnd = -1; } }
	}

	public partial class ConstraintLayout
	{
		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

		/// <summary>The constraints of a child, as its layout XML gives them (ids resolved, "parent" = 0).</summary>
		public new class LayoutParams : MarginLayoutParams
		{
			public const int Parent = 0, Unset = -1;
			public LayoutParams(int width, int height) : base(width, height) { }
			public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
			{
				int Ref(string name) => attrs?.GetAttributeValue(null, name) switch { null => Unset, "parent" => Parent, var v => c.Resources.GetIdentifier(v.Substring(v.IndexOf('/') + 1), "id", null) };
				float Num(string name, float def) => attrs?.GetAttributeValue(null, name) is { } v && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f) ? f : def;
				LeftToLeft = Ref("layout_constraintLeft_toLeftOf"); LeftToRight = Ref("layout_constraintLeft_toRightOf");
				RightToLeft = Ref("layout_constraintRight_toLeftOf"); RightToRight = Ref("layout_constraintRight_toRightOf");
				StartToStart = Ref("layout_constraintStart_toStartOf"); StartToEnd = Ref("layout_constraintStart_toEndOf");
				EndToStart = Ref("layout_constraintEnd_toStartOf"); EndToEnd = Ref("layout_constraintEnd_toEndOf");
				TopToTop = Ref("layout_constraintTop_toTopOf"); TopToBottom = Ref("layout_constraintTop_toBottomOf");
				BottomToTop = Ref("layout_constraintBottom_toTopOf"); BottomToBottom = Ref("layout_constraintBottom_toBottomOf");
				HorizontalBias = Num("layout_constraintHorizontal_bias", 0.5f); VerticalBias = Num("layout_constraintVertical_bias", 0.5f);
				ConstrainedHeight = attrs?.GetAttributeValue(null, "layout_constrainedHeight") == "true";
				ConstrainedWidth = attrs?.GetAttributeValue(null, "layout_constrainedWidth") == "true";
				GuideBegin = (int)Num("layout_constraintGuide_begin", -1); GuideEnd = (int)Num("layout_constraintGuide_end", -1); GuidePercent = Num("layout_constraintGuide_percent", -1);
			}
			public int LeftToLeft { get; set; } = Unset; public int LeftToRight { get; set; } = Unset;
			public int RightToLeft { get; set; } = Unset; public int RightToRight { get; set; } = Unset;
			public int StartToStart { get; set; } = Unset; public int StartToEnd { get; set; } = Unset;
			public int EndToStart { get; set; } = Unset; public int EndToEnd { get; set; } = Unset;
			public int TopToTop { get; set; } = Unset; public int TopToBottom { get; set; } = Unset;
			public int BottomToTop { get; set; } = Unset; public int BottomToBottom { get; set; } = Unset;
			public float HorizontalBias { get; set; } = 0.5f;
			public float VerticalBias { get; set; } = 0.5f;
			public bool ConstrainedHeight { get; set; }
			public bool ConstrainedWidth { get; set; }
			public int MatchConstraintMaxHeight { get; set; }
			public int MatchConstraintMaxWidth { get; set; }
			public int GuideBegin { get; set; } = -1;
			public int GuideEnd { get; set; } = -1;
			public float GuidePercent { get; set; } = -1;
		}
	}
}

namespace AndroidX.Core.Widget
{
	[Register("androidx/core/widget/NestedScrollView", DoNotGenerateAcw = true)]
	public class NestedScrollView : FrameLayout
	{
		public NestedScrollView(Context context) : base(context) { }
		public NestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public NestedScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected NestedScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		/// <summary>Scrolls arrive at once: nothing is animated here.</summary>
		public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
		public void ScrollTo(int x, int y) { ScrollX = x; ScrollY = y; ViewTreeObserver.DispatchOnScrollChanged(); }
		public int ComputeVerticalScrollOffset() => ScrollY;
		public bool FullScroll(FocusSearchDirection direction) { ScrollTo(ScrollX, direction == FocusSearchDirection.Up ? 0 : Math.Max(0, (GetChildAt(0)?.Height ?? 0) - Height)); return true; }
	}

	public static class ImageViewCompat
	{
		public static void SetImageTintList(ImageView view, Android.Content.Res.ColorStateList tintList) => view.ImageTintList = tintList;
		public static Android.Content.Res.ColorStateList GetImageTintList(ImageView view) => view.ImageTintList;
	}

	/// <summary>The glow at a scrolled list's edge: it keeps its colour; nothing is drawn.</summary>
	public static class EdgeEffectCompat
	{
		public static float OnPullDistance(Android.Widget.EdgeEffect edgeEffect, float deltaDistance, float displacement) => deltaDistance;
		public static float GetDistance(Android.Widget.EdgeEffect edgeEffect) => 0;
	}
}

namespace Android.Widget
{
	public class EdgeEffect : Java.Lang.Object
	{
		public EdgeEffect(Context context) { }
		public int Color { get; set; }
	}
}

namespace AndroidX.ViewPager2.Widget
{
	public sealed partial class ViewPager2
	{
		public const int ScrollStateIdle = 0, ScrollStateDragging = 1, ScrollStateSettling = 2;
		public const int OffscreenPageLimitDefault = -1;
		readonly List<OnPageChangeCallback> callbacks = new();
		int current;
		/// <summary>The pages' adapter: the inner list shows its items.</summary>
		public RecyclerView.Widget.RecyclerView.Adapter Adapter
		{
			get => mRecyclerView.GetAdapter();
			set { mRecyclerView.SetAdapter(value); current = 0; }
		}
		public int CurrentItem => current;
		public int ScrollState => ScrollStateIdle;
		public int OffscreenPageLimit { get; set; } = OffscreenPageLimitDefault;
		public bool UserInputEnabled { get; set; } = true;
		public void SetCurrentItem(int item, bool smoothScroll)
		{
			var count = Adapter?.ItemCount ?? 0;
			if (count == 0) return;
			item = Math.Clamp(item, 0, count - 1);
			if (item == current) return;
			current = item;
			mRecyclerView.ScrollToPosition(item);
			foreach (var c in callbacks.ToArray()) { c.OnPageScrolled(item, 0, 0); c.OnPageSelected(item); c.OnPageScrollStateChanged(ScrollStateIdle); }
		}
		public void RegisterOnPageChangeCallback(OnPageChangeCallback callback) => callbacks.Add(callback);
		public void UnregisterOnPageChangeCallback(OnPageChangeCallback callback) => callbacks.Remove(callback);

		public abstract class OnPageChangeCallback : Java.Lang.Object
		{
			public virtual void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels) { }
			public virtual void OnPageSelected(int position) { }
			public virtual void OnPageScrollStateChanged(int state) { }
		}
	}
}
