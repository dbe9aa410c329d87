// Stand-in for Mono.Android's Android.Views input and animation types: MotionEvent, GestureDetector,
// GravityFlags, ViewPropertyAnimator and Animation. Animations jump to their end state at once.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, PointerDown = 5, PointerUp = 6, Mask = 255 }

	public sealed class MotionEvent : Java.Lang.Object
	{
		float x, y;
		MotionEvent(MotionEventActions action, float x, float y, long time) { Action = action; this.x = x; this.y = y; EventTime = DownTime = time; }
		public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent(action, x, y, eventTime) { DownTime = downTime };
		public MotionEventActions Action { get; }
		public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;
		public long EventTime { get; }
		public long DownTime { get; private set; }
		public float GetX() => x;
		public float GetY() => y;
		internal MotionEvent OffsetCopy(float dx, float dy) => new MotionEvent(Action, x + dx, y + dy, EventTime) { DownTime = DownTime };
	}

	[Flags]
	public enum GravityFlags
	{
		NoGravity = 0, Left = 3, Right = 5, Top = 48, Bottom = 80, CenterHorizontal = 1, CenterVertical = 16, Center = 17,
		Start = 8388611, End = 8388613, FillHorizontal = 7, FillVertical = 112, Fill = 119
	}

	/// <summary>Recognises taps and flings from a stream of touches.</summary>
	public class GestureDetector : Java.Lang.Object
	{
		readonly IOnGestureListener listener;
		MotionEvent down;
		public GestureDetector(Context context, IOnGestureListener listener) { this.listener = listener; }
		public virtual bool OnTouchEvent(MotionEvent e)
		{
			switch (e.ActionMasked)
			{
				case MotionEventActions.Down: down = e; return listener.OnDown(e);
				case MotionEventActions.Up when down != null:
					var d = down; down = null;
					float dx = e.GetX() - d.GetX(), dy = e.GetY() - d.GetY(), dt = Math.Max(1, e.EventTime - d.EventTime) / 1000f;
					if (Math.Abs(dx) < 8 && Math.Abs(dy) < 8) return listener.OnSingleTapUp(e);
					return listener.OnFling(d, e, dx / dt, dy / dt);
			}
			return false;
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
		}
	}

	/// <summary>Keeps the actions to run when the animation starts and ends; the host does not animate.</summary>
	public sealed class ViewPropertyAnimator : Java.Lang.Object
	{
		Java.Lang.IRunnable start, end;
		internal ViewPropertyAnimator() { }
		public ViewPropertyAnimator WithStartAction(Java.Lang.IRunnable runnable) { start = runnable; return this; }
		public ViewPropertyAnimator WithEndAction(Java.Lang.IRunnable runnable) { end = runnable; return this; }
	}
}

namespace Android.Views.Animations
{
	public class Transformation : Java.Lang.Object { }

	/// <summary>A view animation: started on a view, it applies its final frame at once.</summary>
	public abstract class Animation : Java.Lang.Object
	{
		public long Duration { get; set; }
		protected virtual void ApplyTransformation(float interpolatedTime, Transformation t) { }
		public virtual bool WillChangeBounds() => true;
		internal void ApplyFinalFrame() => ApplyTransformation(1f, new Transformation());
	}
}

namespace Android.Animation
{
	public abstract class Animator : Java.Lang.Object
	{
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
	public class WebViewClient : Java.Lang.Object { }
}
