using System.ComponentModel;
using Common.Domain.PopupNotifications;
using Core.Binding.Core;

namespace Mobile.ViewModels.Notifications.Aggregation.Trading
{
    /// <summary>
    /// The panel's card for several trading notifications at once: how many orders succeeded and how many failed,
    /// or the one notification itself.
    /// </summary>
    public interface IAggregatedTradingNotificationViewModel : INotifyPropertyChanged
    {
        bool HasSucceededOrders { get; }
        int SucceededOrdersCount { get; }
        bool HasErrors { get; }
        int ErrorsCount { get; }
        bool HasMultipleNotifications { get; }
        IPopupNotification FirstNotification { get; }

        /// <summary>Closes every notification of the card.</summary>
        IMobileCommand CloseCommand { get; }
    }
}
