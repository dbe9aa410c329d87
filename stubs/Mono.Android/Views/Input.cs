// Stand-in for Mono.Android's Android.Views input and animation types: MotionEvent, GestureDetector,
// GravityFlags, ViewPropertyAnimator and Animation. Animations jump to their end state at once.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, PointerDown = 5, PointerUp = 6, Mask = 255,
		Pointer2Down = 261, Pointer2Up = 262, Pointer3Down = 517, Pointer3Up = 518 }

	public sealed class MotionEvent : Java.Lang.Object
	{
		float x, y;
		float rawDx, rawDy;
		MotionEvent(MotionEventActions action, float x, float y, long time) { Action = action; this.x = x; this.y = y; EventTime = DownTime = time; }
		/// <summary>The position on the screen, whatever view the event was handed to.</summary>
		public float RawX => x - rawDx;
		public float RawY => y - rawDy;
		/// <summary>
		/// Always 1 here; Android counts every pointer that is down.
		/// </summary>
		public int PointerCount => 1;
		public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent(action, x, y, eventTime) { DownTime = downTime };
		public MotionEventActions Action { get; }
		public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;
		public long EventTime { get; }
		public long DownTime { get; private set; }
		public float GetX() => x;
		public float GetY() => y;
		internal MotionEvent OffsetCopy(float dx, float dy) => new MotionEvent(Action, x + dx, y + dy, EventTime) { DownTime = DownTime, rawDx = rawDx + dx, rawDy = rawDy + dy };
	}

	public class KeyEvent : Java.Lang.Object { }

	[Flags] public enum SoftInput { StateUnspecified = 0, AdjustUnspecified = 0, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48 }

	[Flags]
	public enum GravityFlags
	{
		NoGravity = 0, Left = 3, Right = 5, Top = 48, Bottom = 80, CenterHorizontal = 1, CenterVertical = 16, Center = 17,
		Start = 8388611, End = 8388613, FillHorizontal = 7, FillVertical = 112, Fill = 119
	}

	/// <summary>Recognises taps, double taps (a second touch 40 to 300 ms after a tap, as Android's timeouts; it is no single
	/// tap then) and flings from a stream of touches.</summary>
	public class GestureDetector : Java.Lang.Object
	{
		readonly IOnGestureListener listener;
		MotionEvent down, tapUp;
		bool doubleTapping;
		public GestureDetector(Context context, IOnGestureListener listener) { this.listener = listener; }
		public bool IsLongpressEnabled { get; set; } = true;
		public virtual bool OnTouchEvent(MotionEvent e)
		{
			// Moves are ignored, so OnScroll never fires; Android reports drags past the touch
			// slop as scrolls.
			switch (e.ActionMasked)
			{
				case MotionEventActions.Down:
					down = e; ScheduleLongPress(e);
					// Double taps reach only a SimpleOnGestureListener here; Android takes any
					// listener with its double-tap interface and also calls OnDoubleTapEvent and
					// OnSingleTapConfirmed, which never run here.
					doubleTapping = tapUp != null && e.EventTime - tapUp.EventTime is >= 40 and <= 300 && listener is SimpleOnGestureListener;
					tapUp = null;
					return listener.OnDown(e) | (doubleTapping && ((SimpleOnGestureListener)listener).OnDoubleTap(e));
				case MotionEventActions.Up when down != null:
					var d = down; down = null;
					float dx = e.GetX() - d.GetX(), dy = e.GetY() - d.GetY(), dt = Math.Max(1, e.EventTime - d.EventTime) / 1000f;
					if (doubleTapping) return true;
					if (Math.Abs(dx) < 8 && Math.Abs(dy) < 8) { tapUp = e; return listener.OnSingleTapUp(e); }
					// Any lift more than 8 pixels from the down point is a fling at the whole
					// touch's average speed; Android flings only above a minimum velocity taken
					// from recent samples, and its slop is in dp.
					return listener.OnFling(d, e, dx / dt, dy / dt);
			}
			return false;
		}

		/// <summary>A touch held down for half a second without lifting is a long press (it then ends the tap).</summary>
		void ScheduleLongPress(MotionEvent e)
		{
			if (IsLongpressEnabled && listener is SimpleOnGestureListener simple)
				new Android.OS.Handler(Android.OS.Looper.MainLooper).PostDelayed(() => { if (down == e) { down = null; simple.OnLongPress(e); } }, 500);
		}

		public interface IOnGestureListener : IJavaObject
		{
			bool OnDown(MotionEvent e);
			bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
			bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
			bool OnSingleTapUp(MotionEvent e);
		}

		public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
		{
			public virtual bool OnDown(MotionEvent e) => false;
			public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
			public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;
			public virtual bool OnSingleTapUp(MotionEvent e) => false;
			public virtual bool OnDoubleTap(MotionEvent e) => false;
			public virtual void OnLongPress(MotionEvent e) { }
		}
	}

	/// <summary>Animates view properties: the host does not animate, so on the next message of the main looper
	/// (after the start delay) the start action runs, the end values are set and the end action runs.</summary>
	public sealed class ViewPropertyAnimator : Java.Lang.Object
	{
		readonly View view;
		readonly System.Collections.Generic.List<Action<View>> changes = new();
		Java.Lang.IRunnable start, end;
		long delay; bool cancelled, scheduled;
		/// <summary>
		/// View.Animate makes a new animator on each call here, while Android hands back one per
		/// view, so a Cancel on one animator leaves the others' changes to run.
		/// </summary>
		internal ViewPropertyAnimator(View view) { this.view = view; }
		ViewPropertyAnimator Change(Action<View> change) { changes.Add(change); Schedule(); return this; }
		void Schedule()
		{
			if (scheduled) return;
			scheduled = true;
			new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => new Android.OS.Handler(Android.OS.Looper.MainLooper).PostDelayed(Run, delay));
		}
		void Run()
		{
			if (cancelled) return;
			start?.Run();
			foreach (var c in changes) c(view);
			end?.Run();
		}
		public ViewPropertyAnimator Alpha(float value) => Change(v => v.Alpha = value);
		public ViewPropertyAnimator TranslationX(float value) => Change(v => v.TranslationX = value);
		public ViewPropertyAnimator TranslationY(float value) => Change(v => v.TranslationY = value);
		public ViewPropertyAnimator Y(float value) => Change(v => v.SetY(value));
		public ViewPropertyAnimator X(float value) => Change(v => v.SetX(value));
		public ViewPropertyAnimator ScaleX(float value) => Change(v => v.ScaleX = value);
		public ViewPropertyAnimator ScaleY(float value) => Change(v => v.ScaleY = value);
		public ViewPropertyAnimator Rotation(float value) => Change(v => v.Rotation = value);
		/// <summary>
		/// Duration and interpolator are ignored, so the end values land in one step; Android moves
		/// them over the duration.
		/// </summary>
		public ViewPropertyAnimator SetDuration(long duration) => this;
		public ViewPropertyAnimator SetStartDelay(long startDelay) { delay = startDelay; return this; }
		public ViewPropertyAnimator SetInterpolator(Animations.IInterpolator interpolator) => this;
		public ViewPropertyAnimator WithStartAction(Java.Lang.IRunnable runnable) { start = runnable; Schedule(); return this; }
		public ViewPropertyAnimator WithEndAction(Java.Lang.IRunnable runnable) { end = runnable; Schedule(); return this; }
		public ViewPropertyAnimator WithStartAction(Action action) => WithStartAction(new Java.Lang.Runnable(action));
		public ViewPropertyAnimator WithEndAction(Action action) => WithEndAction(new Java.Lang.Runnable(action));
		public void Start() => Schedule();
		public void Cancel() => cancelled = true;
	}
}

namespace Android.Views.Animations
{
	public class Transformation : Java.Lang.Object { }
	public interface IInterpolator : IJavaObject { float GetInterpolation(float input); }
	public class AccelerateDecelerateInterpolator : Java.Lang.Object, IInterpolator
	{
		public AccelerateDecelerateInterpolator() { }
		public AccelerateDecelerateInterpolator(Context context, Android.Util.IAttributeSet attrs) { }
		public float GetInterpolation(float input) => (float)(Math.Cos((input + 1) * Math.PI) / 2.0) + 0.5f;
	}
	public class LinearInterpolator : Java.Lang.Object, IInterpolator { public float GetInterpolation(float input) => input; }

	/// <summary>An animation read from the app's anim resources: it keeps its resource id; started on a view, it ends at once.</summary>
	public class ResourceAnimation : Animation { internal ResourceAnimation(int id) { ResourceId = id; } public int ResourceId { get; } }
	public static class AnimationUtils
	{
		/// <summary>
		/// The XML is not parsed, so the animation changes nothing when started; Android builds the
		/// animations the file describes.
		/// </summary>
		public static Animation LoadAnimation(Context context, int id) { context.Resources.GetResourceEntryName(id); return new ResourceAnimation(id); }
	}

	/// <summary>A view animation: started on a view, it applies its final frame at once.</summary>
	public abstract class Animation : Java.Lang.Object
	{
		public int RepeatCount { get; set; }
		public IInterpolator Interpolator { get; set; }
		public long Duration { get; set; }
		protected virtual void ApplyTransformation(float interpolatedTime, Transformation t) { }
		public virtual bool WillChangeBounds() => true;
		internal void ApplyFinalFrame() => ApplyTransformation(1f, new Transformation());
	}
}

namespace Android.Animation
{
	public class LayoutTransition : Java.Lang.Object { }

	/// <summary>An animation over time: started, it runs to its end at once (the host does not animate), telling its listeners.</summary>
	public abstract class Animator : Java.Lang.Object
	{
		readonly System.Collections.Generic.List<IAnimatorListener> listeners = new();
		public void AddListener(IAnimatorListener listener) => listeners.Add(listener);
		public void RemoveAllListeners() => listeners.Clear();
		public bool IsRunning { get; private set; }
		public virtual void Start()
		{
			IsRunning = true;
			foreach (var l in listeners.ToArray()) l.OnAnimationStart(this);
			// The animator ends inside Start, so listeners hear start and end before Start
			// returns; Android ends a timed animator later.
			End();
		}
		public virtual void End()
		{
			if (!IsRunning) return;
			IsRunning = false;
			foreach (var l in listeners.ToArray()) l.OnAnimationEnd(this);
		}
		public virtual void Cancel()
		{
			if (!IsRunning) return;
			foreach (var l in listeners.ToArray()) l.OnAnimationCancel(this);
			End();
		}
		public interface IAnimatorListener : IJavaObject
		{
			void OnAnimationStart(Animator animation);
			void OnAnimationEnd(Animator animation);
			void OnAnimationCancel(Animator animation);
		}
	}

	public abstract class AnimatorListenerAdapter : Java.Lang.Object, Animator.IAnimatorListener
	{
		public virtual void OnAnimationStart(Animator animation) { }
		public virtual void OnAnimationEnd(Animator animation) { }
		public virtual void OnAnimationCancel(Animator animation) { }
	}
}

namespace Android.Webkit
{
	public class WebViewClient : Java.Lang.Object
	{
		public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
		/// <summary>
		/// Android's default passes the request's URL to the string overload; here it returns false
		/// without that call.
		/// </summary>
		public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => false;
		public virtual void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon) { }
		public virtual void OnPageFinished(WebView view, string url) { }
		public virtual void DoUpdateVisitedHistory(WebView view, string url, bool isReload) { }
		public virtual void OnLoadResource(WebView view, string url) { }
		public virtual void OnPageCommitVisible(WebView view, string url) { }
		public virtual void OnReceivedError(WebView view, [Android.Runtime.GeneratedEnum] ClientError errorCode, string description, string failingUrl) { }
		/// <summary>
		/// Android's default forwards main-frame errors to the four-argument OnReceivedError; here
		/// it does nothing.
		/// </summary>
		public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error) { }
		public virtual void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse) { }
		public virtual void OnReceivedLoginRequest(WebView view, string realm, string account, string args) { }
		public virtual bool OnRenderProcessGone(WebView view, RenderProcessGoneDetail detail) => false;
		// Android's defaults: resubmission and redirect loops are not continued; auth, certificates and SSL errors are refused.
		public virtual void OnFormResubmission(WebView view, Android.OS.Message dontResend, Android.OS.Message resend) => dontResend?.SendToTarget();
		public virtual void OnTooManyRedirects(WebView view, Android.OS.Message cancelMsg, Android.OS.Message continueMsg) => cancelMsg?.SendToTarget();
		public virtual void OnReceivedClientCertRequest(WebView view, ClientCertRequest request) => request?.Cancel();
		public virtual void OnReceivedHttpAuthRequest(WebView view, HttpAuthHandler handler, string host, string realm) => handler?.Cancel();
		public virtual void OnReceivedSslError(WebView view, SslErrorHandler handler, Android.Net.Http.SslError error) => handler?.Cancel();
		public virtual void OnSafeBrowsingHit(WebView view, IWebResourceRequest request, [Android.Runtime.GeneratedEnum] SafeBrowsingThreat threatType, SafeBrowsingResponse callback) => callback?.ShowInterstitial(true);
	}
}

namespace Android.Transitions
{
	/// <summary>A window or scene transition; the host plays none.</summary>
	public abstract class Transition : Java.Lang.Object { }
}
