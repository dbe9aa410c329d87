/*
 * Raises LongTap with the press position when Android's GestureDetector recognizes a long press on
 * a view. The constructor subscribes to the view's Touch event, which passes each event to the
 * detector. Release unsubscribes and drops the view, so a second call does nothing.
 */
using Android.Views;
using Common.Domain.Geometry;
using Mobile.ViewModels.Base.MvcAbstractions;
using static Core.Framework.Extension.Extensions.EventExtensions;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    public sealed class LongTapGestureRecognizer : GestureDetector.SimpleOnGestureListener, ILongTapGestureRecognizer
    {
        private readonly GestureDetector _gestureDetector;
        private View _view;
        public event System.Action<PixelCoordinates> LongTap;

        public LongTapGestureRecognizer(View view)
        {
            _gestureDetector = new GestureDetector(view.Context, this);
            _view = view;
            _view.Touch += ViewOnTouch;
        }

        public void Release()
        {
            if (_view == null)
            {
                return;
            }
            _view.Touch -= ViewOnTouch;
            _view = null;
        }

        public override void OnLongPress(MotionEvent motionEvent)
        {
            if (motionEvent == null)
                return;

            // GetX and GetY are relative to the view, not to the screen.
            var pixelCoordinates = new PixelCoordinates(motionEvent.GetX(), motionEvent.GetY());

            LongTap.Raise(pixelCoordinates);
            
        }

        /// <summary>
        /// Returning true marks the down event as handled, so the view keeps receiving the later
        /// events the detector needs in order to time a long press.
        /// </summary>
        public override bool OnDown(MotionEvent e)
        {
            return true;
        }

        private void ViewOnTouch(object v, View.TouchEventArgs e)
        {
            if (_gestureDetector != null)
            {
                // The detector's result becomes Handled, so events the detector consumes are
                // reported back to Android as handled.
                e.Handled = _gestureDetector.OnTouchEvent(e.Event);
            }
        }
    }
    
}
