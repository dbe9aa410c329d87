using Common.Domain.Application.Events;

namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// Told when a panel's price-to-pixel mapping changes (scroll, zoom, auto scale).
    /// </summary>
    public interface IPriceTransformationChangedListener
    {
        void OnYTransformationChanged();
    }

    public static class PriceTransformationChangedEventExtensions
    {
        /// <summary>Adds the listener and, when asked, tells it of the current mapping at once.</summary>
        public static void AddListener(this IEvent<IPriceTransformationChangedListener> changedEvent, IPriceTransformationChangedListener listener, bool invokeImmediatelyIfAdded)
        {
            changedEvent.AddListener(listener);
            if (invokeImmediatelyIfAdded)
                listener.OnYTransformationChanged();
        }
    }
}
