using System.ComponentModel;
using System.Collections;
using Common.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications
{
    /// <summary>
    /// The panel of pop-up notifications above the main screen.
    /// </summary>
    public interface INotificationPanelViewModel : INotifyPropertyChanged
    {
        bool IsVisible { get; }

        /// <summary>The most urgent state among the shown notifications (icon and tint).</summary>
        PopupNotificationState State { get; }

        /// <summary>The notification item view models the panel lists.</summary>
        IEnumerable Notifications { get; }
    }
}
