// Stand-in for Mono.Android's Android.Views.ViewGroup: a view with ordered children.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	[Register("android/view/ViewGroup", DoNotGenerateAcw = true)]
	public abstract class ViewGroup : View, IViewParent
	{
		readonly List<View> children = new();

		protected ViewGroup(Context context) : base(context) { }
		protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
		/// <summary>
		/// The defStyleAttr argument is ignored in this stub, while Android resolves default
		/// attribute values from that theme attribute.
		/// </summary>
		protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public int ChildCount => children.Count;
		public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

		public virtual void AddView(View child) => AddView(child, -1, child.LayoutParameters);
		public virtual void AddView(View child, int index, LayoutParams @params)
		{
			CheckThread();
			if (child.Parent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
			child.LayoutParameters = @params ?? child.LayoutParameters ?? new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
			// An index past the end appends the child here, while Android's addView throws
			// IndexOutOfBoundsException for an index greater than the child count.
			children.Insert(index < 0 || index > children.Count ? children.Count : index, child);
			child.Parent = this;
			if (IsAttachedToWindow) child.DispatchAttached(true);
			ChildViewAdded?.Invoke(this, new ChildViewAddedEventArgs(this, child));
		}
		public override View FindFocus()
		{
			if (IsFocused) return this;
			foreach (var c in children) { var f = c.FindFocus(); if (f != null) return f; }
			return null;
		}
		public int IndexOfChild(View child) => children.IndexOf(child);
		public virtual void RemoveView(View child)
		{
			CheckThread();
			if (!children.Remove(child)) return;
			child.Parent = null; child.DispatchAttached(false);
			ChildViewRemoved?.Invoke(this, new ChildViewRemovedEventArgs(this, child));
		}
		public void RemoveViewAt(int index) => RemoveView(GetChildAt(index));
		public void RemoveViews(int start, int count) { for (int i = start + count - 1; i >= start; i--) RemoveViewAt(i); }
		/// <summary>Child changes are not animated here; the transition is only kept.</summary>
		public Android.Animation.LayoutTransition LayoutTransition { get; set; }
		/// <summary>Moves the child to the top of the drawing order (the end of the list).</summary>
		public virtual void BringChildToFront(View child) { CheckThread(); if (children.Remove(child)) children.Add(child); }
		public virtual void AddView(View child, int index) => AddView(child, index, child.LayoutParameters);
		public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);
		public virtual void RemoveAllViews()
		{
			CheckThread();
			var removed = children.ToArray();
			foreach (var child in children) { child.Parent = null; child.DispatchAttached(false); }
			children.Clear();
			foreach (var child in removed) ChildViewRemoved?.Invoke(this, new ChildViewRemovedEventArgs(this, child));
		}

		/// <summary>As Android's view root: a view tree shown in a window is changed on the UI thread (the main looper's) only.</summary>
		void CheckThread()
		{
			if (IsAttachedToWindow && Android.OS.Looper.MainLooper.Thread is { } ui && ui != System.Threading.Thread.CurrentThread)
				throw new CalledFromWrongThreadException("Only the original thread that created a view hierarchy can touch its views.");
		}

		internal override void DispatchAttached(bool attached)
		{
			base.DispatchAttached(attached);
			foreach (var c in children.ToArray()) c.DispatchAttached(attached);
		}
		internal override View FindViewTraversal(int id)
		{
			if (id == Id) return this;
			foreach (var c in children) { var v = c.FindViewTraversal(id); if (v != null) return v; }
			return null;
		}
		/// <summary>Children are not measured or constrained here: each visible child gets the group's bounds.</summary>
		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			// Android's ViewGroup leaves onLayout abstract, so each subclass must place its
			// children; here every subclass that does not override it gets this placement.
			foreach (var c in children) if (c.Visibility != ViewStates.Gone) c.Layout(0, 0, r - l, b - t);
		}
		/// <summary>Offers a touch to the topmost visible child under it, then to this group.</summary>
		public override bool DispatchTouchEvent(MotionEvent e)
		{
			// Hit testing here ignores the group's scroll offset and any child transform, both of
			// which Android takes into account.
			for (int i = children.Count - 1; i >= 0; i--)
			{
				var c = children[i];
				if (c.Visibility == ViewStates.Visible && e.GetX() >= c.Left && e.GetX() < c.Right && e.GetY() >= c.Top && e.GetY() < c.Bottom
					&& c.DispatchTouchEvent(e.OffsetCopy(-c.Left, -c.Top))) return true;
			}
			return base.DispatchTouchEvent(e);
		}
		/// <summary>The layout params this group gives a child from its layout XML attributes.</summary>
		public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new MarginLayoutParams(Context, attrs);

		public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;
		public event EventHandler<ChildViewRemovedEventArgs> ChildViewRemoved;
		public class ChildViewAddedEventArgs : EventArgs { public ChildViewAddedEventArgs(View parent, View child) { Parent = parent; Child = child; } public View Parent { get; } public View Child { get; } }
		public class ChildViewRemovedEventArgs : EventArgs { public ChildViewRemovedEventArgs(View parent, View child) { Parent = parent; Child = child; } public View Parent { get; } public View Child { get; } }

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1, WrapContent = -2;
			public LayoutParams(int width, int height) { Width = width; Height = height; }
			public LayoutParams(LayoutParams source) : this(source.Width, source.Height) { }
			public LayoutParams(Context c, IAttributeSet attrs) : this(Size(attrs, "layout_width"), Size(attrs, "layout_height")) { }
			/// <summary>
			/// A missing layout_width or layout_height gives WrapContent in this stub, while
			/// Android throws because both attributes are required.
			/// </summary>
			internal static int Size(IAttributeSet attrs, string name) => attrs?.GetAttributeValue(Xml.AndroidNs, name) switch
			{
				null => WrapContent,
				"match_parent" or "fill_parent" => MatchParent,
				"wrap_content" => WrapContent,
				var v => (int)Xml.Number(v)
			};
			public int Width { get; set; }
			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height) : base(width, height) { }
			public MarginLayoutParams(LayoutParams source) : base(source) { }
			public MarginLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
			{
				int m = Margin(attrs, "layout_margin");
				LeftMargin = Margin(attrs, "layout_marginStart", Margin(attrs, "layout_marginLeft", m));
				RightMargin = Margin(attrs, "layout_marginEnd", Margin(attrs, "layout_marginRight", m));
				TopMargin = Margin(attrs, "layout_marginTop", m);
				BottomMargin = Margin(attrs, "layout_marginBottom", m);
			}
			/// <summary>
			/// A value that refers to a resource or theme attribute (starting with @ or ?) falls
			/// back to the default here, while Android resolves it to its dimension.
			/// </summary>
			static int Margin(IAttributeSet attrs, string name, int def = 0) => attrs?.GetAttributeValue(Xml.AndroidNs, name) is { } v && !v.StartsWith("@") && !v.StartsWith("?") ? (int)Xml.Number(v) : def;
			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }
			/// <summary>
			/// Start and end share the left and right fields here, while Android keeps separate
			/// start and end margins and resolves them by layout direction.
			/// </summary>
			public int MarginStart { get => LeftMargin; set => LeftMargin = value; }
			public int MarginEnd { get => RightMargin; set => RightMargin = value; }
			public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
		}
	}

	/// <summary>Android's ViewRootImpl.CalledFromWrongThreadException: a view tree in a window was changed off the UI thread.</summary>
	public sealed class CalledFromWrongThreadException : Java.Lang.RuntimeException { public CalledFromWrongThreadException(string message) : base(message) { } }
}
