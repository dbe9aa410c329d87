// Stand-in for Mono.Android's Android.Views.View: one node of the in-memory view tree (ids, visibility,
// text-free state, listeners, layout bounds). It draws nothing.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	public interface IViewParent : IJavaObject { IViewParent Parent { get; } void RequestLayout(); }

	[Register("android/view/View", DoNotGenerateAcw = true)]
	public partial class View : Java.Lang.Object
	{
		public const int NoId = -1;
		ViewStates visibility;
		bool enabled = true;

		public View(Context context) { Context = context; }
		public View(Context context, IAttributeSet attrs) : this(context) { if (attrs != null) Id = attrs.GetAttributeResourceValue(Xml.AndroidNs, "id", NoId); }
		public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
		public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
		protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Context Context { get; private set; }
		public Resources Resources => Context?.Resources;
		public virtual int Id { get; set; } = NoId;
		public IViewParent Parent { get; internal set; }
		public Java.Lang.Object Tag { get; set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; }

		public virtual ViewStates Visibility
		{
			get => visibility;
			set { if (visibility != value) { visibility = value; OnVisibilityChanged(this, value); } }
		}
		protected virtual void OnVisibilityChanged(View changedView, ViewStates visibility) { }
		public bool IsShown
		{
			get
			{
				for (View v = this; ; v = (View)v.Parent)
				{
					if (v.visibility != ViewStates.Visible) return false;
					if (v.Parent is not View) return v.IsAttachedToWindow || v.Parent != null;
				}
			}
		}

		public virtual bool Enabled { get => enabled; set { enabled = value; RefreshDrawableState(); } }
		public virtual bool Selected { get; set; }
		public virtual bool Activated { get; set; }
		public bool Clickable { get; set; }
		public bool Focusable { get; set; }
		public bool FocusableInTouchMode { get; set; }
		public bool IsFocused { get; private set; }
		public bool HasFocus => IsFocused;
		public virtual bool RequestFocus() { if (!Focusable && !FocusableInTouchMode) return false; IsFocused = true; return true; }
		public virtual void ClearFocus() => IsFocused = false;
		public virtual void RefreshDrawableState() { }
		public string ContentDescription { get; set; }
		public TextAlignment TextAlignment { get; set; }
		public int ScrollX { get; set; }
		public int ScrollY { get; set; }

		public float Alpha { get; set; } = 1f;
		public float TranslationX { get; set; }
		public float TranslationY { get; set; }
		public float ScaleX { get; set; } = 1f;
		public float ScaleY { get; set; } = 1f;
		public float Rotation { get; set; }
		public float Elevation { get; set; }
		public float GetX() => Left + TranslationX;
		public float GetY() => Top + TranslationY;
		public void SetX(float x) => TranslationX = x - Left;
		public void SetY(float y) => TranslationY = y - Top;

		// Layout: the host gives each view the bounds its parent hands it.
		public int Left { get; private set; }
		public int Top { get; private set; }
		public int Right { get; private set; }
		public int Bottom { get; private set; }
		public int Width => Right - Left;
		public int Height => Bottom - Top;
		public int MeasuredWidth { get; private set; }
		public int MeasuredHeight { get; private set; }
		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public int PaddingRight { get; private set; }
		public int PaddingBottom { get; private set; }
		public int PaddingStart => PaddingLeft;
		public int PaddingEnd => PaddingRight;
		public void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
		public int MinimumHeight { get; set; }
		public int MinimumWidth { get; set; }
		public void SetMinimumHeight(int h) => MinimumHeight = h;
		public void SetMinimumWidth(int w) => MinimumWidth = w;

		public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);
		protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) =>
			SetMeasuredDimension(MeasureSpec.GetSize(widthMeasureSpec), MeasureSpec.GetSize(heightMeasureSpec));
		protected void SetMeasuredDimension(int measuredWidth, int measuredHeight) { MeasuredWidth = measuredWidth; MeasuredHeight = measuredHeight; }
		public void Layout(int l, int t, int r, int b)
		{
			bool changed = l != Left || t != Top || r != Right || b != Bottom;
			int ol = Left, ot = Top, or = Right, ob = Bottom;
			Left = l; Top = t; Right = r; Bottom = b;
			if (changed) OnSizeChanged(r - l, b - t, or - ol, ob - ot);
			OnLayout(changed, l, t, r, b);
			LayoutChange?.Invoke(this, new LayoutChangeEventArgs(l, t, r, b, ol, ot, or, ob));
		}
		protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
		protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
		public virtual void RequestLayout() => Parent?.RequestLayout();
		public void Invalidate() { }
		public void PostInvalidate() { }
		public void PostInvalidateOnAnimation() { }
		public virtual void Draw(Canvas canvas) => OnDraw(canvas);
		protected virtual void OnDraw(Canvas canvas) { }
		protected virtual void DispatchDraw(Canvas canvas) { }
		public void GetLocationOnScreen(int[] location)
		{
			int x = 0, y = 0;
			for (View v = this; v != null; v = v.Parent as View) { x += v.Left + (int)v.TranslationX; y += v.Top + (int)v.TranslationY; }
			location[0] = x; location[1] = y;
		}
		public void GetLocationInWindow(int[] location) => GetLocationOnScreen(location);
		public bool GetGlobalVisibleRect(Rect r) { var l = new int[2]; GetLocationOnScreen(l); r.Set(l[0], l[1], l[0] + Width, l[1] + Height); return IsShown; }
		public void GetDrawingRect(Rect r) => r.Set(0, 0, Width, Height);
		public void GetHitRect(Rect r) => r.Set(Left, Top, Right, Bottom);

		// Window attachment, which the host signals when an activity shows its content.
		public bool IsAttachedToWindow { get; private set; }
		internal virtual void DispatchAttached(bool attached)
		{
			if (IsAttachedToWindow == attached) return;
			IsAttachedToWindow = attached;
			if (attached) { OnAttachedToWindow(); ViewAttachedToWindow?.Invoke(this, new ViewAttachedToWindowEventArgs(this)); }
			else { OnDetachedFromWindow(); ViewDetachedFromWindow?.Invoke(this, new ViewDetachedFromWindowEventArgs(this)); }
		}
		protected virtual void OnAttachedToWindow() { }
		protected virtual void OnDetachedFromWindow() { }
		protected virtual void OnFinishInflate() { }
		internal void FinishInflate() => OnFinishInflate();
		public View RootView { get { View v = this; while (v.Parent is View p) v = p; return v; } }

		// Lookups
		public T FindViewById<T>(int id) where T : View => FindViewTraversal(id) as T;
		public View FindViewById(int id) => FindViewTraversal(id);
		internal virtual View FindViewTraversal(int id) => id == Id ? this : null;
		public T FindViewWithTag<T>(Java.Lang.Object tag) where T : View => FindViewWithTagTraversal(tag) as T;
		internal virtual View FindViewWithTagTraversal(Java.Lang.Object tag) => Equals(Tag, tag) ? this : null;

		// Clicks and touches
		IOnClickListener clickListener;
		IOnLongClickListener longClickListener;
		IOnTouchListener touchListener;
		public event EventHandler Click { add { clickHandlers += value; Clickable = true; } remove => clickHandlers -= value; }
		EventHandler clickHandlers;
		public event EventHandler<LongClickEventArgs> LongClick;
		public event EventHandler<TouchEventArgs> Touch;
		public event EventHandler<LayoutChangeEventArgs> LayoutChange;
		public event EventHandler<FocusChangeEventArgs> FocusChange;
		public event EventHandler<ViewAttachedToWindowEventArgs> ViewAttachedToWindow;
		public event EventHandler<ViewDetachedFromWindowEventArgs> ViewDetachedFromWindow;
		public void SetOnClickListener(IOnClickListener l) { clickListener = l; Clickable = l != null || Clickable; }
		public void SetOnLongClickListener(IOnLongClickListener l) => longClickListener = l;
		public void SetOnTouchListener(IOnTouchListener l) => touchListener = l;
		public bool HasOnClickListeners => clickListener != null || clickHandlers != null;

		/// <summary>Runs the click listeners, as a tap that ends on an enabled view does.</summary>
		public virtual bool PerformClick()
		{
			if (!HasOnClickListeners) return false;
			clickListener?.OnClick(this);
			clickHandlers?.Invoke(this, EventArgs.Empty);
			return true;
		}
		public virtual bool PerformLongClick()
		{
			if (longClickListener != null) return longClickListener.OnLongClick(this);
			if (LongClick == null) return false;
			var e = new LongClickEventArgs(true); LongClick(this, e); return e.Handled;
		}
		public virtual bool DispatchTouchEvent(MotionEvent e)
		{
			if (touchListener != null && Enabled && touchListener.OnTouch(this, e)) return true;
			if (Touch != null) { var args = new TouchEventArgs(true, e); Touch(this, args); if (args.Handled) return true; }
			return OnTouchEvent(e);
		}
		public virtual bool OnTouchEvent(MotionEvent e)
		{
			if (!Enabled) return Clickable;
			if (e.Action == MotionEventActions.Up && Clickable) { PerformClick(); return true; }
			return Clickable;
		}
		protected internal void OnFocusChanged(bool gainFocus) => FocusChange?.Invoke(this, new FocusChangeEventArgs(true, gainFocus));

		// Main-thread queue
		public bool Post(Action action) => Handler.Main.Post(action);
		public bool PostDelayed(Action action, long delayMillis) => Handler.Main.PostDelayed(action, delayMillis);
		public bool Post(Java.Lang.IRunnable action) => Handler.Main.Post(action.Run);
		public bool RemoveCallbacks(Java.Lang.IRunnable action) { Handler.Main.RemoveCallbacks(action.Run); return true; }
		public void PostOnAnimation(Action action) => Handler.Main.Post(action);

		ViewPropertyAnimator animator;
		public ViewPropertyAnimator Animate() => animator ??= new ViewPropertyAnimator(this);
		public void ClearAnimation() { }
		public void StartAnimation(Animations.Animation animation) => animation.RunInstantly(this);

		public virtual void SetBackgroundColor(Color color) => Background = new Graphics.Drawables.ColorDrawable(color);
		public virtual void SetBackgroundResource(int resid) => Background = Context?.GetDrawable(resid);
		public Graphics.Drawables.Drawable Background { get; set; }
		public void SetBackgroundDrawable(Graphics.Drawables.Drawable d) => Background = d;
		public int LayoutDirection { get; set; }
		public LayoutDirection LayoutDirectionValue => (LayoutDirection)LayoutDirection;
		public void SetLayerType(LayerType layerType, Paint paint) { }
		public bool WillNotDraw { get; set; }
		public void SetWillNotDraw(bool value) => WillNotDraw = value;
		public IViewParent GetParent() => Parent;
		public void BringToFront() { if (Parent is ViewGroup g) { g.RemoveView(this); g.AddView(this); } }
		public bool HapticFeedbackEnabled { get; set; }
		public bool PerformHapticFeedback(FeedbackConstants feedbackConstant) => HapticFeedbackEnabled;
		public IBinder WindowToken => IsAttachedToWindow ? new Binder() : null;

		public interface IOnClickListener : IJavaObject { void OnClick(View v); }
		public interface IOnLongClickListener : IJavaObject { bool OnLongClick(View v); }
		public interface IOnTouchListener : IJavaObject { bool OnTouch(View v, MotionEvent e); }

		public class TouchEventArgs : EventArgs { public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; } public bool Handled { get; set; } public MotionEvent Event { get; } }
		public class LongClickEventArgs : EventArgs { public LongClickEventArgs(bool handled) { Handled = handled; } public bool Handled { get; set; } }
		public class FocusChangeEventArgs : EventArgs { public FocusChangeEventArgs(bool handled, bool hasFocus) { Handled = handled; HasFocus = hasFocus; } public bool Handled { get; set; } public bool HasFocus { get; } }
		public class LayoutChangeEventArgs : EventArgs
		{
			public LayoutChangeEventArgs(int l, int t, int r, int b, int ol, int ot, int or, int ob) { Left = l; Top = t; Right = r; Bottom = b; OldLeft = ol; OldTop = ot; OldRight = or; OldBottom = ob; }
			public int Left { get; } public int Top { get; } public int Right { get; } public int Bottom { get; }
			public int OldLeft { get; } public int OldTop { get; } public int OldRight { get; } public int OldBottom { get; }
		}
		public class ViewAttachedToWindowEventArgs : EventArgs { public ViewAttachedToWindowEventArgs(View v) { AttachedView = v; } public View AttachedView { get; } }
		public class ViewDetachedFromWindowEventArgs : EventArgs { public ViewDetachedFromWindowEventArgs(View v) { DetachedView = v; } public View DetachedView { get; } }

		public static class MeasureSpec
		{
			const int ModeMask = 0x3 << 30;
			public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;
			public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & ModeMask);
			public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);
		}
	}

	public enum TextAlignment { Inherit = 0, Gravity = 1, TextStart = 2, TextEnd = 3, Center = 4, ViewStart = 5, ViewEnd = 6 }
	public enum TextDirection { Inherit = 0, FirstStrong = 1, AnyRtl = 2, Ltr = 3, Rtl = 4, Locale = 5 }
	public enum MeasureSpecMode { Unspecified = 0, Exactly = 1073741824, AtMost = -2147483648 }
	public enum LayoutDirection { Ltr = 0, Rtl = 1, Inherit = 2, Locale = 3 }
	public enum LayerType { None = 0, Software = 1, Hardware = 2 }
	public enum FeedbackConstants { LongPress = 0, VirtualKey = 1, KeyboardTap = 3, ContextClick = 6 }
}
