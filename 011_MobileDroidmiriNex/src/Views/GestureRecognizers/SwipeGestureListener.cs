/*
 * Sorts flings and scrolls reported by a GestureDetector into four swipe directions and raises
 * Swiped. The direction comes from the line between the gesture's first down event and the current
 * event. Because OnScroll is called repeatedly while a finger moves, Swiped can fire many times
 * during one drag. Both callbacks return false, so the gesture is never reported as consumed.
 */
using System;
using Android.Content;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
	public class SwipeGestureListener : GestureDetector.SimpleOnGestureListener
	{
		public event Action<SwipeDirection> Swiped;

		public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
		{
			return ProcessMotionEvent(e1, e2);
		}

		 public override bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
		 {
            return ProcessMotionEvent(e1, e2);
         }

		 private bool ProcessMotionEvent(MotionEvent e1, MotionEvent e2)
        {
            // If either event is missing, Swiped is not raised.
            if (e1 == null || e2 == null)
            {
                return false;
            }

            var x1 = e1.GetX();
            var y1 = e1.GetY();

            var x2 = e2.GetX();
            var y2 = e2.GetY();

            var direction = GetDirection(x1, y1, x2, y2);
            Swiped?.Invoke(direction);

            return false;
		}

        private SwipeDirection GetDirection(float x1, float y1, float x2, float y2)
        {
            var angle = CalculateAngle(x1, y1, x2, y2);
            return FromAngle(angle);
        }

        private double CalculateAngle(float x1, float y1, float x2, float y2)
        {
            // Example: a move of dx=10 that goes 10 pixels up on screen gives dy=10, and atan2
            // gives π/4. Then (π/4+π)·180/π is 225, plus 180 is 405, and mod 360 is 45. A move
            // straight left gives atan2=π, so 360+180 is 540, and mod 360 is 180. Because atan2
            // lies in (-π, π], the result always falls in [0, 360).
            var dx = x2 - x1;
            // Invert the y axis such that +y is up
            var dy = -(y2 - y1);
            // Move the angle into positive values for 0-360 degrees
            return ((Math.Atan2(dy, dx) + Math.PI) * 180 / Math.PI + 180) % 360;
        }

        private SwipeDirection FromAngle(double angle)
        {
            // Boundaries: exactly 45° and 315° count as Right, while exactly 135° and 225° fall
            // through to Left. Zero movement gives 0°, which also counts as Right.
            if ((angle >= 0 && angle <= 45) || (angle >= 315 && angle < 360))
            {
                return SwipeDirection.Right;
            }
            if (angle > 45 && angle < 135)
            {
                return SwipeDirection.Up;
            }
            if (angle > 225 && angle < 315)
            {
                return SwipeDirection.Down;
            }

            return SwipeDirection.Left;
        }
    }
}
