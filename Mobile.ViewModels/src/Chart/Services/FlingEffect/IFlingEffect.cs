using System;

namespace Mobile.ViewModels.Chart.Services.FlingEffect
{
    /// <summary>
    /// The chart's fling (the scroll that goes on after a swipe): whether one runs, and when it starts and ends.
    /// </summary>
    public interface IFlingEffect
    {
        bool IsInProgress { get; }

        event Action FlingFinished;

        void RaiseFlingStarted(int durationMilliseconds);

        void RaiseFlingFinished();
    }

    public sealed class FlingEffect : IFlingEffect
    {
        public bool IsInProgress { get; private set; }

        public event Action FlingFinished;

        public void RaiseFlingStarted(int durationMilliseconds) => IsInProgress = true;

        public void RaiseFlingFinished()
        {
            IsInProgress = false;
            FlingFinished?.Invoke();
        }
    }
}
