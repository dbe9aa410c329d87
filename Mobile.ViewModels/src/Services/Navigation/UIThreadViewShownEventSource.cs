/*
 * Raises ViewShown to its subscribers on request; with no subscribers nothing happens.
 */
using System;

namespace Mobile.ViewModels.Services.Navigation
{
    public class UIThreadViewShownEventSource : IUIThreadViewShownEventSource
    {
        public event Action ViewShown;

        public void RaiseEvent() => ViewShown?.Invoke();
    }
}
