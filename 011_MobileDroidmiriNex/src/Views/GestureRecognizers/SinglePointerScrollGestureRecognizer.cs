/*
 * Turns one-finger drags on a view into Scroll events, each carrying a position and a movement
 * delta. It raises ExtraPointerDetected whenever a touch event has more than one pointer. The
 * constructor hooks the view's Touch event. Only events with exactly one pointer reach a
 * GestureDetector whose long-press detection is turned off, so a finger held still is never turned
 * into a long press. Release unhooks the view.
 */
using Android.Views;
using Common.Domain.Geometry;
using Mobile.Droid.Infrastructure.GestureRecognizers;
using Common.Domain.Time;
using Mobile.ViewModels.Base.MvcAbstractions;
using static Core.Framework.Extension.Extensions.EventExtensions;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    public class SinglePointerScrollGestureRecognizer : GestureDetector.SimpleOnGestureListener, ISinglePointerScrollGestureRecognizer
    {
        private readonly GestureDetector _gestureDetector;
        private View _view;
        public event System.Action<PixelCoordinates, PixelDelta> Scroll;
        public event System.Action ExtraPointerDetected;

        public SinglePointerScrollGestureRecognizer(View view)
        {
            _gestureDetector = new GestureDetector(view.Context, this);
            // With long press disabled, the detector keeps reporting scrolls after a pause instead
            // of switching to a long press.
            _gestureDetector.IsLongpressEnabled = false;
            _view = view;
            _view.Touch += ViewOnTouch;
        }

        public void Release()
        {
            if (_view != null)
            {
                _view.Touch -= ViewOnTouch;
            }
            _view = null;
        }

        public override bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            // A missing current event still returns true, so the gesture stays claimed.
            if (e2 == null)
                return true;

            // distanceX is the previous x minus the current x, so adding it to e2's position gives
            // the point before this step. Example: moving from x=100 to x=110 gives distanceX=-10,
            // coord x=100 and delta x=+10.
            var coord = new PixelCoordinates(e2.GetX() + distanceX, e2.GetY() + distanceY);
            var delta = new PixelDelta(-distanceX, -distanceY);
            Scroll.Raise(coord, delta);
            return true;
        }

        public override bool OnDown(MotionEvent e)
        {
            return true;
        }

        private void ViewOnTouch(object v, View.TouchEventArgs e)
        {
            if (e.Event == null)
            {
                return;
            }
            int pointerCount = e.Event.PointerCount;

            // Multi-pointer events never reach the detector and leave Handled untouched.
            if (pointerCount > 1)
            {
                ExtraPointerDetected.Raise();
                return;
            }

            // An event with zero pointers is ignored.
            if (pointerCount == 1)
            {
                e.Handled = _gestureDetector.OnTouchEvent(e.Event);
            }
        }
    }
}
