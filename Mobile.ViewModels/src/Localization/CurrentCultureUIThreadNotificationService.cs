/*
 * Keeps an event of current-culture listeners created with ThreadKind.UI;
 * RaiseCurrentCultureChanged calls each listener's OnCurrentCultureChangedInUIThread through it,
 * and listeners register through CurrentCultureChangedEvent.
 */
using Common.Domain.Application.Events;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Localization
{
    public class CurrentCultureUIThreadNotificationService : ICurrentCultureUIThreadNotificationService
    {
        private readonly Event<ICurrentCultureChangedUIThreadListener> _currentCultureChangedEvent =
            new Event<ICurrentCultureChangedUIThreadListener>(ThreadKind.UI);

        public IEvent<ICurrentCultureChangedUIThreadListener> CurrentCultureChangedEvent => _currentCultureChangedEvent;

        public void RaiseCurrentCultureChanged()
        {
            _currentCultureChangedEvent.ForEachListener(listener => listener.OnCurrentCultureChangedInUIThread());
        }
    }
}
