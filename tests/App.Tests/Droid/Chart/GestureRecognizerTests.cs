/*
 * Checks that the single-tap recognizer made for a view reports each tap at the point where the
 * finger lifted, and stops reporting once released. Touches are dispatched straight to the view,
 * so the recognizer must hook into the view it was created for.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Common.Domain.Geometry;
using Mobile.Droid.miriNex.Views.GestureRecognizers;
using Xunit;

namespace App.Tests.Droid.Chart
{
    public class GestureRecognizerTests
    {
        /// <summary>
        /// A plain view that also fits the view interface that the factory's Create takes.
        /// </summary>
        private sealed class ChartArea : View, Mobile.ViewModels.Base.MvcAbstractions.IView
        {
            public ChartArea() : base(new Application()) { }
        }

        /// <summary>
        /// Down time and meta state are always 0; only the action, the position and the event time
        /// vary.
        /// </summary>
        private static MotionEvent Touch(MotionEventActions action, float x, float y, long time) => MotionEvent.Obtain(0, time, action, x, y, 0);

        [Fact]
        public void A_tap_on_the_view_is_reported_where_it_was_lifted_until_the_recognizer_is_released()
        {
            var view = new ChartArea();
            var recognizer = new SingleTapGestureRecognizerFactory().Create(view);
            var taps = new List<PixelCoordinates>();
            recognizer.SingleTap += taps.Add;

            view.DispatchTouchEvent(Touch(MotionEventActions.Down, 10, 20, 0));
            view.DispatchTouchEvent(Touch(MotionEventActions.Up, 12, 21, 50));
            recognizer.Release();
            view.DispatchTouchEvent(Touch(MotionEventActions.Down, 10, 20, 100));
            view.DispatchTouchEvent(Touch(MotionEventActions.Up, 10, 20, 150));

            // Only the first tap is reported, at its lift point (12, 21) rather than its down
            // point (10, 20); the tap after Release is dropped.
            Assert.Equal(new[] { new PixelCoordinates(12, 21) }, taps);
        }
    }
}
