using System;

namespace Mobile.ViewModels.Chart.Services.FlingEffect
{
    /// <summary>
    /// The chart's fling (the scroll that goes on after a swipe): whether one runs, and when it ends.
    /// </summary>
    public interface IFlingEffect
    {
        bool IsInProgress { get; }

        event Action FlingFinished;
    }
}
