using Common.Domain.Application.Events;

namespace Mobile.ViewModels.Localization
{
    /// <summary>
    /// Tells the shown views, on the UI thread, that the app's culture changed, so they localize again.
    /// </summary>
    public interface ICurrentCultureUIThreadNotificationService
    {
        IEvent<ICurrentCultureChangedUIThreadListener> CurrentCultureChangedEvent { get; }

        void RaiseCurrentCultureChanged();
    }
}
