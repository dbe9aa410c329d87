// Stand-in for Mono.Android's Android.Views.ScaleGestureDetector: pinch gestures from two pointers. The host's
// motion events carry one pointer, so no pinch starts; the listener protocol is kept for the app's code.
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	public class ScaleGestureDetector : Java.Lang.Object
	{
		readonly IOnScaleGestureListener listener;
		public ScaleGestureDetector(Context context, IOnScaleGestureListener listener) { this.listener = listener; }
		public float FocusX { get; private set; }
		public float FocusY { get; private set; }
		public float CurrentSpanX { get; private set; }
		public float CurrentSpanY { get; private set; }
		public float PreviousSpanX { get; private set; }
		public float PreviousSpanY { get; private set; }
		public bool IsInProgress { get; private set; }
		/// <summary>A pinch needs a second pointer; with one pointer the event is not handled.</summary>
		public virtual bool OnTouchEvent(MotionEvent e) => e != null && e.PointerCount > 1 && listener != null;

		public interface IOnScaleGestureListener : IJavaObject
		{
			bool OnScaleBegin(ScaleGestureDetector detector);
			bool OnScale(ScaleGestureDetector detector);
			void OnScaleEnd(ScaleGestureDetector detector);
		}

		public class SimpleOnScaleGestureListener : Java.Lang.Object, IOnScaleGestureListener
		{
			public virtual bool OnScaleBegin(ScaleGestureDetector detector) => true;
			public virtual bool OnScale(ScaleGestureDetector detector) => false;
			public virtual void OnScaleEnd(ScaleGestureDetector detector) { }
		}
	}
}
