using System;

namespace Common.Domain.PopupNotifications
{
    /// <summary>
    /// When DismissInterval is null the notification does not close by itself.
    /// </summary>
    public interface IPopupNotification
    {
        string Description { get; }
        string Caption { get; }
        PopupNotificationState State { get; }

        /// <summary>
        /// Set when shown through ShowWithLowestPriority.
        /// </summary>
        bool LowestPriority { get; }

        void OnShown();

        void Show();

        void ShowWithLowestPriority();

        /// <summary>
        /// Intervals after which the notification will be closed automatically
        /// </summary>
        TimeSpan? DismissInterval { get; }
    }
}
