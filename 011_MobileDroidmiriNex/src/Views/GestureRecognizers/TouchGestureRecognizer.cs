/*
 * Republishes a view's touch stream as four position events. The constructor hooks the view's
 * Touch event. Release unhooks it and drops the view, so calling it again has no effect.
 */
using Android.Graphics.Drawables;
using Android.Views;
using Common.Domain.Geometry;
using Mobile.ViewModels.Base.MvcAbstractions;
using System;
using Android.Content.Res;
using static Core.Framework.Extension.Extensions.EventExtensions;
using static System.String;


namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    /// <summary>
    /// Reports raw down, move, up and cancel positions, relative to the view, and
    /// Handled is never set.
    /// </summary>
    public class TouchGestureRecognizer : ITouchGestureRecognizer
    {
        private View _view;

        public TouchGestureRecognizer(View view)
        {
            _view = view;
            _view.Touch += ViewOnTouch;
        }

        public event System.Action<PixelCoordinates> TouchDown;
        public event System.Action<PixelCoordinates> TouchMoved;
        public event System.Action<PixelCoordinates> TouchUp;
        public event System.Action<PixelCoordinates> TouchCancelled;

        private void ViewOnTouch(object v, View.TouchEventArgs e)
        {
            // The coordinates come from the event's first pointer.
            var pc = new PixelCoordinates(e.Event.GetX(), e.Event.GetY());
            // The switch compares the full action value, so other actions, such as a second
            // pointer going down or up, match no case and raise nothing.
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                {
                    TouchDown.Raise(pc);
                    break;
                }
                case MotionEventActions.Up:
                {
                    TouchUp.Raise(pc);
                    break;
                }
                case MotionEventActions.Cancel:
                {
                    TouchCancelled.Raise(pc);
                    break;
                }
                case MotionEventActions.Move:
                {
                    TouchMoved.Raise(pc);
                    break;
                }
            }
        }

        public void Release()
        {
            if (_view != null)
            {
                _view.Touch -= ViewOnTouch;
            }
            _view = null;
        }
    }
}
