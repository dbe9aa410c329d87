using Common.Domain.Application.Events;

namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// AddListener with invokeDirectly: the listener is told at once about the current transformation,
    /// as if it had just changed, instead of waiting for the next change.
    /// </summary>
    public static class TransformationChangedEventExtensions
    {
        // The price event's form under the name its other callers use (PriceTransformationChangedEventExtensions).
        public static void AddListener(this IEvent<IPriceTransformationChangedListener> changedEvent, IPriceTransformationChangedListener listener, bool invokeDirectly) =>
            PriceTransformationChangedEventExtensions.AddListener(changedEvent, listener, invokeImmediatelyIfAdded: invokeDirectly);

        public static void AddListener(this IEvent<IDateTimeTransformationChangedListener> changedEvent, IDateTimeTransformationChangedListener listener, bool invokeDirectly)
        {
            changedEvent.AddListener(listener);
            if (invokeDirectly)
            {
                listener.OnDateTimeTransformationChanged();
            }
        }
    }
}
