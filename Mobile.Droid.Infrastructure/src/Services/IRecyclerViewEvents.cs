using System;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Scrolling of the app's lists, reported by the lists themselves (UI thread).
    /// </summary>
    public interface IRecyclerViewEvents
    {
        event Action ScrollChanged;

        void RaiseScrollChanged();
    }
}
