/*
 * Keeps the ordered list of shown notifications and publishes only its head. Every change goes
 * through Changed, which points the single NotificationsQueueViewModel at the first item and adds
 * or clears that one card in the bound collection. Closing comes from the card's close command,
 * the delayed timer and direct calls, and all of them end in CloseNotificationImmediately.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.PopupNotifications;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue;

namespace Mobile.ViewModels.Notifications
{
    /// <summary>
    /// Shows the pop-up notifications (main thread) as one queue card: the newest first unless it
    /// asked for the lowest priority; the card and the panel's icon show the first one. A delayed
    /// close waits for the notification's dismiss interval, or the default one. The list the panel
    /// binds is changed on the UI thread.
    /// </summary>
    [Export(typeof(INotificationPanelViewModel), typeof(IPopupNotificationService))]
    public class NotificationPanelViewModel : NotifyPropertyChangedBase, INotificationPanelViewModel, IPopupNotificationService
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// The queue itself, head first; the bound collection never holds more than the one card.
        /// </summary>
        private readonly List<IPopupNotification> _queue = new List<IPopupNotification>();
        private readonly UIThreadCollection<object> _notifications = new UIThreadCollection<object>();
        private readonly NotificationsQueueViewModel _queueViewModel;

        public NotificationPanelViewModel(IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
            _queueViewModel = new NotificationsQueueViewModel(CloseNotificationImmediately);
        }

        public bool IsVisible => _queue.Count > 0;

        public PopupNotificationState State => _queue.FirstOrDefault()?.State ?? default;

        public IEnumerable Notifications => _notifications;

        public void ShowNotification(IPopupNotification notification)
        {
            // An equal notification is shown once, so a repeat call neither reorders the queue nor
            // calls OnShown again.
            if (_queue.Contains(notification))
                return;
            if (notification.LowestPriority)
                _queue.Add(notification);
            else
                _queue.Insert(0, notification);
            // The panel is updated before OnShown runs, so the notification is already in the
            // queue when it hears it was shown.
            Changed();
            notification.OnShown();
        }

        public void CloseNotificationWithDelay(IPopupNotification notification)
        {
            var delay = notification.DismissInterval ?? PopupNotificationConstants.DefaultDismissInterval;
            // The close runs after the delay on the main thread, where the queue is changed; if
            // the notification was closed meanwhile, Remove finds nothing and no change is raised.
            Task.Delay(delay).ContinueWith(_ => _mainThreadDispatcher.ExecuteAsync(() => CloseNotificationImmediately(notification)));
        }

        public void CloseNotificationImmediately(IPopupNotification notification)
        {
            if (_queue.Remove(notification))
                Changed();
        }

        public void BringNotificationIntoViewNotification(IPopupNotification notification)
        {
            if (!_queue.Remove(notification))
                return;
            // Moves an existing item to the head, so [A, B, C] with C becomes [C, A, B]; an item
            // not in the queue is ignored.
            _queue.Insert(0, notification);
            Changed();
        }

        private void Changed()
        {
            _queueViewModel.CurrentNotification = _queue.FirstOrDefault();
            // Captured now, so the UI-thread step acts on the queue's state at this call, not at
            // whenever it runs. The card is added only on a change from empty to non-empty and
            // cleared only on the reverse; a new head reaches it through CurrentNotification.
            var hasCard = _queue.Count > 0;
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                if (hasCard && _notifications.Count == 0)
                    _notifications.Add(_queueViewModel);
                else if (!hasCard && _notifications.Count > 0)
                    _notifications.Clear();
            });
            RaisePropertyChanged(nameof(IsVisible));
            RaisePropertyChanged(nameof(State));
        }
    }
}
