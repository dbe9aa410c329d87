/*
 * Backs a card that stands for several trading notifications at once. Setting the list refreshes
 * every count and flag derived from it. The close command hands the whole list to the owner's
 * callback and is enabled only while the list is not empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.PopupNotifications;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Notifications.Aggregation.Trading
{
    public class AggregatedTradingNotificationViewModel : NotifyPropertyChangedBase, IAggregatedTradingNotificationViewModel
    {
        /// <summary>
        /// Never null, because the setter turns null into the empty array, so Count and the LINQ
        /// queries below never meet null.
        /// </summary>
        private IReadOnlyList<IPopupNotification> _notifications = Array.Empty<IPopupNotification>();

        public AggregatedTradingNotificationViewModel(Action<IReadOnlyList<IPopupNotification>> close)
        {
            CloseCommand = new MobileCommand(() => close(_notifications), () => _notifications.Count > 0);
        }

        /// <summary>The trading notifications the card stands for, the first one first.</summary>
        public IReadOnlyList<IPopupNotification> Notifications
        {
            get => _notifications;
            set
            {
                // When the new list equals the old one, nothing below is raised and the command is
                // not re-checked.
                if (!SetProperty(ref _notifications, value ?? Array.Empty<IPopupNotification>()))
                    return;
                RaisePropertyChanged(nameof(SucceededOrdersCount));
                RaisePropertyChanged(nameof(HasSucceededOrders));
                RaisePropertyChanged(nameof(ErrorsCount));
                RaisePropertyChanged(nameof(HasErrors));
                RaisePropertyChanged(nameof(HasMultipleNotifications));
                RaisePropertyChanged(nameof(FirstNotification));
                ((MobileCommand)CloseCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Derived on every read, not stored. For states [Success, Error, Success] this gives 2
        /// succeeded orders and 1 error; notifications in other states count in neither.
        /// </summary>
        public int SucceededOrdersCount => _notifications.Count(n => n.State == PopupNotificationState.Success);
        public bool HasSucceededOrders => SucceededOrdersCount > 0;
        public int ErrorsCount => _notifications.Count(n => n.State == PopupNotificationState.Error);
        public bool HasErrors => ErrorsCount > 0;
        public bool HasMultipleNotifications => _notifications.Count > 1;
        public IPopupNotification FirstNotification => _notifications.FirstOrDefault();
        public IMobileCommand CloseCommand { get; }
    }
}
