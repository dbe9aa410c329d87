/*
 * Passes on the inner recognizer's scroll events at most once per interval, carrying the sum of
 * all deltas since the last one passed on. The constructor subscribes to the inner recognizer,
 * extra-pointer events are forwarded at once, and Release unsubscribes before it releases the
 * inner recognizer.
 */
using System;
using Common.Domain.Geometry;
using Common.Domain.Time;
using Mobile.Droid.Infrastructure.GestureRecognizers;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    /// <summary>
    /// Passes on a recognizer's scrolls at most once per frame (16 ms of the device clock): the deltas
    /// of the scrolls in between are summed into the next one passed on.
    /// </summary>
    public sealed class SinglePointerScrollGestureRecognizerWithThrottling : ISinglePointerScrollGestureRecognizer
    {
        private static readonly TimeSpan Interval = TimeSpan.FromMilliseconds(16);
        private readonly ISinglePointerScrollGestureRecognizer _inner;
        private readonly ILocalTimeService _localTimeService;
        /// <summary>
        /// MinValue makes the first scroll always pass the interval check.
        /// </summary>
        private DateTime _lastRaised = DateTime.MinValue;
        private float _pendingX, _pendingY;

        public SinglePointerScrollGestureRecognizerWithThrottling(ISinglePointerScrollGestureRecognizer inner, ILocalTimeService localTimeService)
        {
            _inner = inner;
            _localTimeService = localTimeService;
            _inner.Scroll += OnScroll;
            _inner.ExtraPointerDetected += OnExtraPointerDetected;
        }

        public event Action<PixelCoordinates, PixelDelta> Scroll;
        public event Action ExtraPointerDetected;

        private void OnScroll(PixelCoordinates coordinates, PixelDelta delta)
        {
            // Deltas are added before the time check, so scrolls that are held back still count
            // toward the next one passed on.
            _pendingX += delta.X;
            _pendingY += delta.Y;
            var now = _localTimeService.LocalUtcNow;
            // For example: raised at 0 ms, then deltas of 3 at 5 ms and 4 at 10 ms are held, and a
            // delta of 2 at 17 ms raises 9. Deltas held after the last raise wait for a later
            // scroll.
            if (now - _lastRaised < Interval)
                return;
            _lastRaised = now;
            var summed = new PixelDelta(_pendingX, _pendingY);
            // Reset after taking the sum so that no delta is passed on twice; the coordinates sent
            // are those of the latest scroll.
            _pendingX = _pendingY = 0;
            Scroll?.Invoke(coordinates, summed);
        }

        private void OnExtraPointerDetected() => ExtraPointerDetected?.Invoke();

        public void Release()
        {
            _inner.Scroll -= OnScroll;
            _inner.ExtraPointerDetected -= OnExtraPointerDetected;
            _inner.Release();
        }
    }
}
