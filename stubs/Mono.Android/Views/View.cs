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
	}

	[Register("android/view/View", DoNotGenerateAcw = true)]
	public partial class View : Java.Lang.Object
	{
		public const int NoId = -1;

		public View(Context context) { Context = context; }
		public View(Context context, IAttributeSet attrs) : this(context) { }
		public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }
		protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Context Context { get; }
		public Resources Resources => Context?.Resources;
		public virtual int Id { get; set; } = NoId;
		public IViewParent Parent { get; internal set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		public virtual ViewStates Visibility { get; set; }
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
			for (View v = this; v != null; v = v.Parent as View) { x += (int)v.GetX(); y += v.Top + (int)v.TranslationY; }
			location[0] = x; location[1] = y;
		}

		// Focus: a view that takes focus on touch (a text field) gets it when tapped.
		public bool IsFocused { get; private set; }
		public void ClearFocus() => IsFocused = false;
		internal virtual bool FocusableInTouchMode => false;
		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public Graphics.Drawables.Drawable Background { get; set; }
		public virtual void SetBackgroundResource(int resid) => Background = Context?.GetDrawable(resid);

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
			OnLayout(changed, l, t, r, b);
			LayoutChange?.Invoke(this, new LayoutChangeEventArgs(l, t, r, b, ol, ot, or, ob));
		}
		protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
		public virtual void Draw(Canvas canvas) { }
		/// <summary>Animations are not played: the final frame applies at once.</summary>
		public void StartAnimation(Animations.Animation animation) => animation.ApplyFinalFrame();

		// Window attachment, which the host signals when an activity shows its content.
		public bool IsAttachedToWindow { get; private set; }
		internal virtual void DispatchAttached(bool attached)
		{
			if (IsAttachedToWindow == attached) return;
			IsAttachedToWindow = attached;
			if (attached) OnAttachedToWindow(); else OnDetachedFromWindow();
		}
		protected virtual void OnAttachedToWindow() { }
		protected virtual void OnDetachedFromWindow() { }
		public IBinder WindowToken => IsAttachedToWindow ? new Binder() : null;
		ViewTreeObserver observer;
		/// <summary>The observer of the tree the view is in (the root's).</summary>
		public ViewTreeObserver ViewTreeObserver => Parent is View p ? p.ViewTreeObserver : observer ??= new ViewTreeObserver();

		public T FindViewById<T>(int id) where T : View => FindViewTraversal(id) as T;
		internal virtual View FindViewTraversal(int id) => id == Id ? this : null;

		// Clicks and touches
		IOnTouchListener touchListener;
		EventHandler clickHandlers;
		public event EventHandler Click { add { clickHandlers += value; Clickable = true; } remove => clickHandlers -= value; }
		public event EventHandler<LongClickEventArgs> LongClick;
		public event EventHandler<TouchEventArgs> Touch;
		public event EventHandler<LayoutChangeEventArgs> LayoutChange;
		public void SetOnTouchListener(IOnTouchListener l) => touchListener = l;

		/// <summary>Runs the click handlers, as a tap that ends on an enabled view does.</summary>
		public virtual bool PerformClick()
		{
			if (clickHandlers == null) return false;
			clickHandlers(this, EventArgs.Empty);
			return true;
		}
		public virtual bool DispatchTouchEvent(MotionEvent e)
		{
			if (touchListener != null && Enabled && touchListener.OnTouch(this, e)) return true;
			if (Touch != null) { var args = new TouchEventArgs(true, e); Touch(this, args); if (args.Handled) return true; }
			return OnTouchEvent(e);
		}
		public virtual bool OnTouchEvent(MotionEvent e)
		{
			if (!Enabled || e.Action != MotionEventActions.Up) return Clickable || FocusableInTouchMode;
			if (FocusableInTouchMode) IsFocused = true;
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
	}
}
