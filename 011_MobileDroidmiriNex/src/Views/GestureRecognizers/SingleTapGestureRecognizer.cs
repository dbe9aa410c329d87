/*
 * Raises SingleTap with the position relative to the view when GestureDetector reports a tap that
 * ends with the finger lifting. The constructor forwards every Touch event of the view to the
 * detector and uses the detector's result as Handled. Release unsubscribes and clears the view.
 */
using Android.Views;
using Common.Domain.Geometry;
using Mobile.ViewModels.Base.MvcAbstractions;
using static Core.Framework.Extension.Extensions.EventExtensions;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
	public class SingleTapGestureRecognizer : GestureDetector.SimpleOnGestureListener, ISingleTapGestureRecognizer
	{
		private readonly GestureDetector _gestureDetector;
		private View _view;

        public SingleTapGestureRecognizer(View view)
		{
			_gestureDetector = new GestureDetector(view.Context, this);
			_view = view;
			_view.Touch += ViewOnTouch;
		}

        public event System.Action<PixelCoordinates> SingleTap;

	    public void Release()
	    {
		    if (_view != null)
		    {
				_view.Touch -= ViewOnTouch;
			}
			_view = null;
	    }

		/// <summary>
		/// OnSingleTapUp fires as soon as the finger lifts, without waiting to rule out a double
		/// tap.
		/// </summary>
		public override bool OnSingleTapUp(MotionEvent e)
		{
			if (e == null)
				return true;

			var pixelCoordinates = new PixelCoordinates(e.GetX(), e.GetY());
			
			SingleTap.Raise(pixelCoordinates);
			return true;
		}

        /// <summary>
        /// Claiming the down event keeps the following up event coming, which the tap detection
        /// needs.
        /// </summary>
        public override bool OnDown(MotionEvent e)
        {
           return true;
        }

		private void ViewOnTouch(object v, View.TouchEventArgs e)
		{
			e.Handled = _gestureDetector.OnTouchEvent(e.Event);
		}
    }
}
