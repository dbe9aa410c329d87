using Android.Views;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    /// <summary>
    /// Forwards every touch to the detector and reports the detector's result as the consumed flag.
    /// </summary>
    public class OnTouchListener : Java.Lang.Object, View.IOnTouchListener
    {
        private readonly GestureDetector _detector;

        public OnTouchListener(GestureDetector detector)
        {
            _detector = detector;
        }
        public bool OnTouch(View v, MotionEvent e)
        {
            return _detector.OnTouchEvent(e);
        }
    }
}
