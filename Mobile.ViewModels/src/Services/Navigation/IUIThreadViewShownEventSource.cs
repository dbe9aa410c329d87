using System;

namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// Tells that a page's view has been shown (UI thread).
    /// </summary>
    public interface IUIThreadViewShownEventSource
    {
        event Action ViewShown;

        void RaiseEvent();
    }
}
