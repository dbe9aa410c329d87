using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.PopupNotifications;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Notifications
{
    /// <summary>
    /// Shows the pop-up notifications (main thread): the newest on top unless it asked for the
    /// lowest priority; the panel's icon follows the top one. A delayed close waits for the
    /// notification's dismiss interval, or the default one. The list the panel binds is changed on
    /// the UI thread.
    /// </summary>
    [Export(typeof(INotificationPanelViewModel), typeof(IPopupNotificationService))]
    public class NotificationPanelViewModel : NotifyPropertyChangedBase, INotificationPanelViewModel, IPopupNotificationService
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly List<IPopupNotification> _shown = new List<IPopupNotification>();
        private readonly UIThreadCollection<IPopupNotification> _notifications = new UIThreadCollection<IPopupNotification>();

        public NotificationPanelViewModel(IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public bool IsVisible => _shown.Count > 0;

        public PopupNotificationState State => _shown.FirstOrDefault()?.State ?? default;

        public IEnumerable Notifications => _notifications;

        public void ShowNotification(IPopupNotification notification)
        {
            if (_shown.Contains(notification))
                return;
            if (notification.LowestPriority)
                _shown.Add(notification);
            else
                _shown.Insert(0, notification);
            Changed();
            notification.OnShown();
        }

        public void CloseNotificationWithDelay(IPopupNotification notification)
        {
            var delay = notification.DismissInterval ?? PopupNotificationConstants.DefaultDismissInterval;
            Task.Delay(delay).ContinueWith(_ => _mainThreadDispatcher.ExecuteAsync(() => CloseNotificationImmediately(notification)));
        }

        public void CloseNotificationImmediately(IPopupNotification notification)
        {
            if (_shown.Remove(notification))
                Changed();
        }

        public void BringNotificationIntoViewNotification(IPopupNotification notification)
        {
            if (!_shown.Remove(notification))
                return;
            _shown.Insert(0, notification);
            Changed();
        }

        private void Changed()
        {
            var snapshot = _shown.ToArray();
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                _notifications.Clear();
                foreach (var notification in snapshot)
                    _notifications.Add(notification);
            });
            RaisePropertyChanged(nameof(IsVisible));
            RaisePropertyChanged(nameof(State));
        }
    }
}
