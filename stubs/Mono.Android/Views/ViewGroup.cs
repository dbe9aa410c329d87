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
		protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs) { }
		protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public int ChildCount => children.Count;
		public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
		public int IndexOfChild(View child) => children.IndexOf(child);
		public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;
		public event EventHandler<ChildViewRemovedEventArgs> ChildViewRemoved;

		public virtual void AddView(View child) => AddView(child, -1, child.LayoutParameters);
		public virtual void AddView(View child, int index) => AddView(child, index, child.LayoutParameters);
		public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);
		public virtual void AddView(View child, int width, int height) => AddView(child, -1, new LayoutParams(width, height));
		public virtual void AddView(View child, int index, LayoutParams @params)
		{
			if (child.Parent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
			child.LayoutParameters = @params ?? child.LayoutParameters ?? new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
			children.Insert(index < 0 || index > children.Count ? children.Count : index, child);
			child.Parent = this;
			if (IsAttachedToWindow) child.DispatchAttached(true);
			ChildViewAdded?.Invoke(this, new ChildViewAddedEventArgs(this, child));
			RequestLayout();
		}
		public virtual void RemoveView(View view) { int i = children.IndexOf(view); if (i >= 0) RemoveViewAt(i); }
		public virtual void RemoveViewAt(int index)
		{
			var child = children[index];
			children.RemoveAt(index);
			child.Parent = null;
			child.DispatchAttached(false);
			ChildViewRemoved?.Invoke(this, new ChildViewRemovedEventArgs(this, child));
			RequestLayout();
		}
		public void RemoveViews(int start, int count) { for (int i = 0; i < count; i++) RemoveViewAt(start); }
		public virtual void RemoveAllViews() { while (children.Count > 0) RemoveViewAt(children.Count - 1); }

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
		internal override View FindViewWithTagTraversal(Java.Lang.Object tag)
		{
			if (Equals(Tag, tag)) return this;
			foreach (var c in children) { var v = c.FindViewWithTagTraversal(tag); if (v != null) return v; }
			return null;
		}
		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			foreach (var c in children)
				if (c.Visibility != ViewStates.Gone) c.Layout(PaddingLeft, PaddingTop, r - l - PaddingRight, b - t - PaddingBottom);
		}
		public override bool DispatchTouchEvent(MotionEvent e)
		{
			if (OnInterceptTouchEvent(e)) return OnTouchEvent(e);
			for (int i = children.Count - 1; i >= 0; i--)
			{
				var c = children[i];
				if (c.Visibility == ViewStates.Visible && e.GetX() >= c.Left && e.GetX() < c.Right && e.GetY() >= c.Top && e.GetY() < c.Bottom
					&& c.DispatchTouchEvent(e.OffsetCopy(-c.Left, -c.Top))) return true;
			}
			return base.DispatchTouchEvent(e);
		}
		public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;
		/// <summary>The layout params this group gives a child from its layout XML attributes.</summary>
		public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new MarginLayoutParams(Context, attrs);
		public bool ClipChildren { get; set; } = true;
		public bool ClipToPadding { get; set; } = true;
		public void SetClipChildren(bool value) => ClipChildren = value;
		public void SetClipToPadding(bool value) => ClipToPadding = value;

		public class ChildViewAddedEventArgs : EventArgs { public ChildViewAddedEventArgs(View parent, View child) { Parent = parent; Child = child; } public View Parent { get; } public View Child { get; } }
		public class ChildViewRemovedEventArgs : EventArgs { public ChildViewRemovedEventArgs(View parent, View child) { Parent = parent; Child = child; } public View Parent { get; } public View Child { get; } }

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1, WrapContent = -2;
			public LayoutParams(int width, int height) { Width = width; Height = height; }
			public LayoutParams(LayoutParams source) : this(source.Width, source.Height) { }
			public LayoutParams(Context c, IAttributeSet attrs) : this(Size(attrs, "layout_width"), Size(attrs, "layout_height")) { }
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
			public MarginLayoutParams(LayoutParams source) : base(source) { if (source is MarginLayoutParams m) SetMargins(m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin); }
			public MarginLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }
			public int MarginStart { get => LeftMargin; set => LeftMargin = value; }
			public int MarginEnd { get => RightMargin; set => RightMargin = value; }
			public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
		}
	}
}
