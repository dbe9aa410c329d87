// Stand-in for Mono.Android's Android.Views.View: one node of the in-memory view tree (id, visibility,
// layout bounds, window attachment, clicks and touches). It draws nothing.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
	public enum TextAlignment { Inherit = 0, Gravity = 1, TextStart = 2, TextEnd = 3, Center = 4, ViewStart = 5, ViewEnd = 6 }
	public enum TextDirection { Inherit = 0, FirstStrong = 1, AnyRtl = 2, Ltr = 3, Rtl = 4, Locale = 5 }
	public enum LayoutDirection { Ltr = 0, Rtl = 1, Inherit = 2, Locale = 3 }
	public enum MeasureSpecMode { Unspecified = 0, Exactly = 1073741824, AtMost = -2147483648 }
	[Flags] public enum StatusBarVisibility { Visible = 0, Hidden = 1 }

	/// <summary>Hands touches in a bounds area to a delegate view.</summary>
	public class TouchDelegate : Java.Lang.Object
	{
		public TouchDelegate(Rect bounds, View delegateView) { Bounds = bounds; DelegateView = delegateView; }
		public Rect Bounds { get; }
		public View DelegateView { get; }
	}

	public interface IMenuItem : IJavaObject { int ItemId { get; } IMenuItem SetTitle(string title); IMenuItem SetVisible(bool visible); IMenuItem SetIcon(int iconRes); }
	public interface IMenu : IJavaObject { int Size(); IMenuItem GetItem(int index); void Clear(); IMenuItem Add(int groupId, int itemId, int order, string title); }
	/// <summary>A menu kept as a list of items.</summary>
	public class Menu : Java.Lang.Object, IMenu
	{
		readonly System.Collections.Generic.List<MenuItem> items = new();
		public int Size() => items.Count;
		public IMenuItem GetItem(int index) => items[index];
		public void Clear() => items.Clear();
		/// <summary>
		/// The group and order are ignored here, so items keep the order they were added in;
		/// Android sorts them by order.
		/// </summary>
		public IMenuItem Add(int groupId, int itemId, int order, string title) { var i = new MenuItem(itemId, title); items.Add(i); return i; }
		sealed class MenuItem : Java.Lang.Object, IMenuItem
		{
			public MenuItem(int id, string title) { ItemId = id; Title = title; }
			public int ItemId { get; }
			public string Title { get; private set; }
			public bool IsVisible { get; private set; } = true;
			public IMenuItem SetTitle(string title) { Title = title; return this; }
			public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
			public int Icon { get; private set; }
			public IMenuItem SetIcon(int iconRes) { Icon = iconRes; return this; }
		}
	}

	public interface IViewParent : IJavaObject { }

	/// <summary>Listeners of a view tree's passes: the host calls the pre-draw listeners before each frame.</summary>
	public sealed class ViewTreeObserver : Java.Lang.Object
	{
		readonly System.Collections.Generic.List<IOnPreDrawListener> preDraw = new();
		public void AddOnPreDrawListener(IOnPreDrawListener listener) => preDraw.Add(listener);
		public void RemoveOnPreDrawListener(IOnPreDrawListener listener) => preDraw.Remove(listener);
		/// <summary>False when a listener cancels the frame.</summary>
		public bool DispatchOnPreDraw()
		{
			bool draw = true;
			foreach (var l in preDraw.ToArray()) draw &= l.OnPreDraw();
			return draw;
		}
		public interface IOnPreDrawListener : IJavaObject { bool OnPreDraw(); }

		readonly System.Collections.Generic.List<IOnGlobalLayoutListener> globalLayout = new();
		readonly System.Collections.Generic.List<IOnScrollChangedListener> scrollChanged = new();
		public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => globalLayout.Add(listener);
		public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => globalLayout.Remove(listener);
		public void AddOnScrollChangedListener(IOnScrollChangedListener listener) => scrollChanged.Add(listener);
		public void RemoveOnScrollChangedListener(IOnScrollChangedListener listener) => scrollChanged.Remove(listener);
		public event EventHandler GlobalLayout;
		/// <summary>The host calls this after each layout pass of the tree.</summary>
		public void DispatchOnGlobalLayout() { foreach (var l in globalLayout.ToArray()) l.OnGlobalLayout(); GlobalLayout?.Invoke(this, EventArgs.Empty); }
		public void DispatchOnScrollChanged() { foreach (var l in scrollChanged.ToArray()) l.OnScrollChanged(); }
		public bool IsAlive => true;
		public interface IOnGlobalLayoutListener : IJavaObject { void OnGlobalLayout(); }
		public interface IOnScrollChangedListener : IJavaObject { void OnScrollChanged(); }
	}

	[Register("android/view/View", DoNotGenerateAcw = true)]
	public partial class View : Java.Lang.Object
	{
		public const int NoId = -1;

		public View(Context context) { Context = context; }
		/// <summary>
		/// The attributes are ignored here; Android's constructor reads padding, background,
		/// focusability, clickability and the like from them.
		/// </summary>
		public View(Context context, IAttributeSet attrs) : this(context) { }
		public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }
		public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context) { }
		protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Context Context { get; }
		public Resources Resources => Context?.Resources;
		public virtual int Id { get; set; } = NoId;
		public IViewParent Parent { get; internal set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		ViewStates visibility;
		public virtual ViewStates Visibility
		{
			get => visibility;
			// Only this view hears the change here; Android also calls OnVisibilityChanged on
			// every descendant.
			set { if (visibility == value) return; visibility = value; OnVisibilityChanged(this, value); }
		}
		protected virtual void OnVisibilityChanged(View changedView, [GeneratedEnum] ViewStates visibility) { }
		public interface IOnClickListener : IJavaObject { void OnClick(View v); }
		IOnClickListener clickListener;
		/// <summary>
		/// Android makes the view clickable even when the listener is null.
		/// </summary>
		public void SetOnClickListener(IOnClickListener l) { clickListener = l; if (l != null) Clickable = true; }
		public virtual bool Enabled { get; set; } = true;
		public bool Clickable { get; set; }
		public string ContentDescription { get; set; }
		public TextAlignment TextAlignment { get; set; }
		public int ScrollX { get; set; }
		public int ScrollY { get; set; }
		public float TranslationX { get; set; }
		public float GetX() => Left + TranslationX;
		public void SetX(float x) => TranslationX = x - Left;
		public float TranslationY { get; set; }
		public void SetY(float y) => TranslationY = y - Top;
		public void GetLocationOnScreen(int[] location)
		{
			int x = 0, y = 0;
			// Parents' ScrollX and ScrollY are not subtracted and the window's position is not
			// added, both of which Android does.
			for (View v = this; v != null; v = v.Parent as View) { x += (int)v.GetX(); y += v.Top + (int)v.TranslationY; }
			location[0] = x; location[1] = y;
		}

		// Focus: a view that takes focus on touch (a text field) gets it when tapped.
		public bool IsFocused { get; private set; }
		public void ClearFocus() => SetFocused(false);
		/// <summary>Moves the window's focus here: the view that had it loses it.</summary>
		public bool RequestFocus()
		{
			// Android also refuses a disabled view and, in touch mode, one that is not
			// FocusableInTouchMode; here either focus flag is enough.
			if (Visibility != ViewStates.Visible || !Focusable && !FocusableInTouchMode) return false;
			RootView.FindFocus()?.SetFocused(false);
			SetFocused(true);
			return true;
		}
		void SetFocused(bool focused)
		{
			if (IsFocused == focused) return;
			IsFocused = focused;
			OnFocusChanged(focused, Android.Views.FocusSearchDirection.Forward, null);
			FocusChange?.Invoke(this, new FocusChangeEventArgs(focused));
		}
		protected virtual void OnFocusChanged(bool gainFocus, [GeneratedEnum] Android.Views.FocusSearchDirection direction, Rect previouslyFocusedRect) { }
		public bool HasFocus => FindFocus() != null;
		public virtual View FindFocus() => IsFocused ? this : null;
		public bool Focusable { get; set; }
		public event EventHandler<FocusChangeEventArgs> FocusChange;
		public class FocusChangeEventArgs : EventArgs { public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; } public bool HasFocus { get; } }
		/// <summary>The top of the tree the view is in.</summary>
		public View RootView { get { View v = this; while (v.Parent is View p) v = p; return v; } }
		/// <summary>Whether a touch focuses the view: the class's default (text fields do) until set.</summary>
		public bool FocusableInTouchMode { get => focusableInTouchMode ?? DefaultFocusableInTouchMode; set => focusableInTouchMode = value; }
		/// <summary>
		/// Setting FocusableInTouchMode to true leaves Focusable unchanged here, while Android
		/// makes the view focusable too.
		/// </summary>
		bool? focusableInTouchMode;
		internal virtual bool DefaultFocusableInTouchMode => false;
		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public int PaddingRight { get; private set; }
		public int PaddingBottom { get; private set; }
		/// <summary>
		/// Start and end are always left and right here, also for SetPaddingRelative; Android swaps
		/// them in right-to-left layouts.
		/// </summary>
		public int PaddingStart => PaddingLeft;
		public int PaddingEnd => PaddingRight;
		public virtual void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
		public virtual void SetPaddingRelative(int start, int top, int end, int bottom) => SetPadding(start, top, end, bottom);
		public Graphics.Drawables.Drawable Background { get; set; }
		public virtual void SetBackgroundResource(int resid) => Background = Context?.GetDrawable(resid);
		public virtual void SetBackgroundColor(Color color) => Background = new Graphics.Drawables.ColorDrawable(color);
		public float Alpha { get; set; } = 1f;
		public virtual bool Selected { get; set; }
		public virtual bool Activated { get; set; }
		public virtual bool Pressed { get; set; }
		public virtual bool SaveEnabled { get; set; } = true;
		public float ScaleX { get; set; } = 1f;
		public float ScaleY { get; set; } = 1f;
		public float Rotation { get; set; }
		public float RotationX { get; set; }
		public float Elevation { get; set; }
		public Java.Lang.Object Tag { get; set; }
		public LayoutDirection LayoutDirection { get; set; }
		public TouchDelegate TouchDelegate { get; set; }
		/// <summary>Shown when it and every parent up to the window are visible.</summary>
		public bool IsShown { get { for (View v = this; v != null; v = v.Parent as View) if (v.Visibility != ViewStates.Visible) return false; return IsAttachedToWindow; } }
		public float GetY() => Top + TranslationY;
		public void GetHitRect(Rect outRect) => outRect.Set(Left + (int)TranslationX, Top + (int)TranslationY, Right + (int)TranslationX, Bottom + (int)TranslationY);
		/// <summary>The window's visible area: the whole host screen.</summary>
		public void GetWindowVisibleDisplayFrame(Rect outRect) { var r = RootView; outRect.Set(0, 0, r.Width, r.Height); }

		// Drawing: nothing is drawn, but a view asked to redraw is drawn on the next frame (OnDraw on a canvas that keeps nothing).
		public bool WillNotDraw { get; private set; }
		public void SetWillNotDraw(bool willNotDraw) => WillNotDraw = willNotDraw;
		public bool IsDirty { get; private set; }
		public virtual void Invalidate() => IsDirty = true;
		public void PostInvalidate() => Invalidate();
		protected virtual void OnDraw(Canvas canvas) { }
		internal void DrawIfDirty(Canvas canvas) { if (IsDirty && !WillNotDraw) { IsDirty = false; OnDraw(canvas); } }
		public bool IsLayoutRequested { get; private set; }
		public virtual void RequestLayout() { IsLayoutRequested = true; (Parent as View)?.RequestLayout(); }

		// Measuring: the size a view asks for from its layout params within the parent's spec.
		public int MeasuredWidth { get; private set; }
		public int MeasuredHeight { get; private set; }
		/// <summary>
		/// There is no measure cache and no check that OnMeasure called SetMeasuredDimension, which
		/// Android enforces with an exception.
		/// </summary>
		public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);
		/// <summary>
		/// Android's default asks for at least the suggested minimum size (the minimum width or
		/// height, or the background's); this stub uses 0.
		/// </summary>
		protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) =>
			SetMeasuredDimension(GetDefaultSize(0, widthMeasureSpec), GetDefaultSize(0, heightMeasureSpec));
		protected void SetMeasuredDimension(int measuredWidth, int measuredHeight) { MeasuredWidth = measuredWidth; MeasuredHeight = measuredHeight; }
		public static int GetDefaultSize(int size, int measureSpec) => MeasureSpec.GetMode(measureSpec) == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize(measureSpec);
		protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
		public static class MeasureSpec
		{
			public static int MakeMeasureSpec(int size, [GeneratedEnum] MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;
			public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & unchecked((int)0xC0000000));
			public static int GetSize(int measureSpec) => measureSpec & 0x3FFFFFFF;
		}

		// Animations: the animator applies the end values at once.
		public ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);
		public Animations.Animation Animation { get; private set; }
		public virtual void ClearAnimation() => Animation = null;

		/// <summary>Runs the action on the UI thread's looper.</summary>
		public bool Post(Action action) => new Handler(Looper.MainLooper).Post(action);
		/// <summary>
		/// The action goes straight to the main looper even before the view is attached; Android
		/// holds it until the view is attached.
		/// </summary>
		public bool PostDelayed(Action action, long delayMillis) => new Handler(Looper.MainLooper).PostDelayed(action, delayMillis);
		public Handler Handler => IsAttachedToWindow ? new Handler(Looper.MainLooper) : null;

		// Attach-state listeners and events.
		readonly System.Collections.Generic.List<IOnAttachStateChangeListener> attachListeners = new();
		public void AddOnAttachStateChangeListener(IOnAttachStateChangeListener listener) => attachListeners.Add(listener);
		public void RemoveOnAttachStateChangeListener(IOnAttachStateChangeListener listener) => attachListeners.Remove(listener);
		public event EventHandler<ViewAttachedToWindowEventArgs> ViewAttachedToWindow;
		public event EventHandler<ViewDetachedFromWindowEventArgs> ViewDetachedFromWindow;
		public event EventHandler<SystemUiVisibilityChangeEventArgs> SystemUiVisibilityChange;
		public interface IOnAttachStateChangeListener : IJavaObject { void OnViewAttachedToWindow(View attachedView); void OnViewDetachedFromWindow(View detachedView); }
		public class ViewAttachedToWindowEventArgs : EventArgs { public ViewAttachedToWindowEventArgs(View v) { AttachedView = v; } public View AttachedView { get; } }
		public class ViewDetachedFromWindowEventArgs : EventArgs { public ViewDetachedFromWindowEventArgs(View v) { DetachedView = v; } public View DetachedView { get; } }
		public class SystemUiVisibilityChangeEventArgs : EventArgs { public SystemUiVisibilityChangeEventArgs(StatusBarVisibility v) { Visibility = v; } public StatusBarVisibility Visibility { get; } }

		// Layout: the bounds its parent hands the view.
		public int Left { get; private set; }
		public int Top { get; private set; }
		public int Right { get; private set; }
		public int Bottom { get; private set; }
		public int Width => Right - Left;
		public int Height => Bottom - Top;
		public void Layout(int l, int t, int r, int b)
		{
			int ol = Left, ot = Top, or = Right, ob = Bottom;
			bool changed = l != ol || t != ot || r != or || b != ob;
			Left = l; Top = t; Right = r; Bottom = b;
			if (r - l != or - ol || b - t != ob - ot) OnSizeChanged(r - l, b - t, or - ol, ob - ot);
			IsLayoutRequested = false;
			// OnLayout and LayoutChange run on every call here; Android runs them only when the
			// bounds changed or a layout was requested.
			OnLayout(changed, l, t, r, b);
			LayoutChange?.Invoke(this, new LayoutChangeEventArgs(l, t, r, b, ol, ot, or, ob));
		}
		protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
		public virtual void Draw(Canvas canvas) { }
		/// <summary>Animations are not played: the final frame applies at once.</summary>
		public virtual void StartAnimation(Animations.Animation animation) { Animation = animation; animation.ApplyFinalFrame(); }

		// Window attachment, which the host signals when an activity shows its content.
		public bool IsAttachedToWindow { get; private set; }
		internal virtual void DispatchAttached(bool attached)
		{
			if (IsAttachedToWindow == attached) return;
			IsAttachedToWindow = attached;
			if (attached) OnAttachedToWindow(); else OnDetachedFromWindow();
			foreach (var l in attachListeners.ToArray()) if (attached) l.OnViewAttachedToWindow(this); else l.OnViewDetachedFromWindow(this);
			if (attached) ViewAttachedToWindow?.Invoke(this, new ViewAttachedToWindowEventArgs(this)); else ViewDetachedFromWindow?.Invoke(this, new ViewDetachedFromWindowEventArgs(this));
		}
		protected virtual void OnAttachedToWindow() { }
		protected virtual void OnDetachedFromWindow() { }
		/// <summary>
		/// Each call makes a new token here, so two reads are never the same object; Android
		/// returns the window's single token.
		/// </summary>
		public IBinder WindowToken => IsAttachedToWindow ? new Binder() : null;
		/// <summary>
		/// An unparented view keeps its own observer, and listeners added to it stay there once the
		/// view gets a parent; Android merges them into the window's observer on attach.
		/// </summary>
		ViewTreeObserver observer;
		/// <summary>The observer of the tree the view is in (the root's).</summary>
		public ViewTreeObserver ViewTreeObserver => Parent is View p ? p.ViewTreeObserver : observer ??= new ViewTreeObserver();

		public T FindViewById<T>(int id) where T : View => FindViewTraversal(id) as T;
		public View FindViewById(int id) => FindViewTraversal(id);
		/// <summary>
		/// FindViewById(NoId) finds a view that has no id here; Android returns null for NoId.
		/// </summary>
		internal virtual View FindViewTraversal(int id) => id == Id ? this : null;

		// Clicks and touches
		IOnTouchListener touchListener;
		EventHandler clickHandlers;
		public event EventHandler Click { add { clickHandlers += value; Clickable = true; } remove => clickHandlers -= value; }
		EventHandler<LongClickEventArgs> longClickHandlers;
		/// <summary>Raised when a touch is held on the view for half a second (the lifting then clicks nothing).</summary>
		public event EventHandler<LongClickEventArgs> LongClick { add => longClickHandlers += value; remove => longClickHandlers -= value; }
		MotionEvent pressed;
		bool longPressed;
		public event EventHandler<TouchEventArgs> Touch;
		public event EventHandler<LayoutChangeEventArgs> LayoutChange;
		public void SetOnTouchListener(IOnTouchListener l) => touchListener = l;

		/// <summary>Runs the click handlers, as a tap that ends on an enabled view does.</summary>
		public virtual bool PerformClick()
		{
			if (clickHandlers == null && clickListener == null) return false;
			clickListener?.OnClick(this);
			clickHandlers?.Invoke(this, EventArgs.Empty);
			return true;
		}
		/// <summary>Runs the long-click handlers, as a touch held on the view does.</summary>
		public virtual bool PerformLongClick()
		{
			if (longClickHandlers == null) return false;
			var args = new LongClickEventArgs(true);
			longClickHandlers(this, args);
			return args.Handled;
		}
		public virtual bool DispatchTouchEvent(MotionEvent e) => DispatchTouchEventToSelf(e);
		/// <summary>This view's own part of a touch (its listener, handlers, OnTouchEvent), without its children: what a parent
		/// gets of a touch that no child under it took.</summary>
		public bool DispatchTouchEventToSelf(MotionEvent e)
		{
			if (touchListener != null && Enabled && touchListener.OnTouch(this, e)) return true;
			if (Touch != null) { var args = new TouchEventArgs(true, e); Touch(this, args); if (args.Handled) return true; }
			return OnTouchEvent(e);
		}
		public virtual bool OnTouchEvent(MotionEvent e)
		{
			if (Enabled && longClickHandlers != null && e.Action == MotionEventActions.Down)
			{
				pressed = e;
				longPressed = false;
				new Android.OS.Handler(Android.OS.Looper.MainLooper).PostDelayed(() => { if (pressed == e) longPressed = PerformLongClick(); }, 500);
				return true;
			}
			if (e.Action == MotionEventActions.Up && pressed != null)
			{
				pressed = null;
				if (longPressed) return true;
			}
			if (!Enabled || e.Action != MotionEventActions.Up) return Clickable || FocusableInTouchMode;
			// A tap that first gives the view focus also clicks it here; Android skips the click
			// when the tap took focus.
			if (FocusableInTouchMode) RequestFocus();
			// The click happens on any Up, wherever the finger lifts; Android clicks only if the
			// touch stayed inside the view.
			if (Clickable) PerformClick();
			return Clickable || FocusableInTouchMode;
		}

		public interface IOnTouchListener : IJavaObject { bool OnTouch(View v, MotionEvent e); }

		public class TouchEventArgs : EventArgs { public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; } public bool Handled { get; set; } public MotionEvent Event { get; } }
		public class LongClickEventArgs : EventArgs { public LongClickEventArgs(bool handled) { Handled = handled; } public bool Handled { get; set; } }
		public class LayoutChangeEventArgs : EventArgs
		{
			public LayoutChangeEventArgs(int l, int t, int r, int b, int ol, int ot, int or, int ob) { Left = l; Top = t; Right = r; Bottom = b; OldLeft = ol; OldTop = ot; OldRight = or; OldBottom = ob; }
			public int Left { get; } public int Top { get; } public int Right { get; } public int Bottom { get; }
			public int OldLeft { get; } public int OldTop { get; } public int OldRight { get; } public int OldBottom { get; }
		}
		public TextDirection TextDirection { get; set; }
	}
}
