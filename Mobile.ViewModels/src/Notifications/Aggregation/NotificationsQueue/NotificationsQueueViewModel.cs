/*
 * Holds the one notification the queue card shows, plus a close command that hands that
 * notification back to the owner's close callback; the command is enabled only while there is a
 * notification.
 */
using System;
using Common.Domain.PopupNotifications;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue
{
    public class NotificationsQueueViewModel : NotifyPropertyChangedBase, INotificationsQueueViewModel
    {
        private readonly MobileCommand _closeCommand;
        private IPopupNotification _currentNotification;

        public NotificationsQueueViewModel(Action<IPopupNotification> close)
        {
            _closeCommand = new MobileCommand(() => close(CurrentNotification), () => CurrentNotification != null);
        }

        public IPopupNotification CurrentNotification
        {
            get => _currentNotification;
            set
            {
                // Re-checks the command only when SetProperty reports a change, e.g. going from
                // null to a notification enables Close.
                if (SetProperty(ref _currentNotification, value))
                    _closeCommand.RaiseCanExecuteChanged();
            }
        }

        public IMobileCommand CloseCommand => _closeCommand;
    }
}
