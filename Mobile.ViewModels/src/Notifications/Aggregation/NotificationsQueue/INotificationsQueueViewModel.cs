using System.ComponentModel;
using Common.Domain.PopupNotifications;
using Core.Binding.Core;

namespace Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue
{
    /// <summary>
    /// The panel's card of queued notifications: it shows one at a time.
    /// </summary>
    public interface INotificationsQueueViewModel : INotifyPropertyChanged
    {
        /// <summary>The notification shown now: the first of the queue.</summary>
        IPopupNotification CurrentNotification { get; }

        /// <summary>Closes the current notification; the card moves on to the next.</summary>
        IMobileCommand CloseCommand { get; }
    }
}
