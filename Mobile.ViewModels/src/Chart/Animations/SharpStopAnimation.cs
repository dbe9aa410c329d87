using System;

namespace Mobile.ViewModels.Chart.Animations
{
    /// <summary>
    /// A value that goes from a start to an end value in a given time, fast at first and stopping
    /// sharply (quadratic ease-out): the speed of a fling.
    /// </summary>
    public sealed class SharpStopAnimation
    {
        private double _from, _to;
        private DateTime _start;
        private TimeSpan _duration;

        public Func<DateTime> Clock { get; set; } = () => DateTime.UtcNow;

        public void Start(double from, double to, TimeSpan duration)
        {
            _from = from;
            _to = to;
            _duration = duration;
            _start = Clock();
        }

        public bool IsFinished() => Clock() - _start >= _duration;

        public double GetCurrentValue()
        {
            if (_duration <= TimeSpan.Zero || IsFinished())
                return _to;
            var t = (Clock() - _start).TotalMilliseconds / _duration.TotalMilliseconds;
            return _from + (_to - _from) * (1 - (1 - t) * (1 - t));
        }
    }
}
