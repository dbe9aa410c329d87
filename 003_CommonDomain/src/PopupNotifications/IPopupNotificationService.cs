/*
 * Shows a popup notification and closes it either after a delay or immediately. It can also bring
 * a notification into view.
 */
namespace Common.Domain.PopupNotifications
{
    public interface IPopupNotificationService
    {
        void ShowNotification(IPopupNotification notification);

        void CloseNotificationWithDelay(IPopupNotification notification);
        void CloseNotificationImmediately(IPopupNotification notification);
        
        void BringNotificationIntoViewNotification(IPopupNotification notification);
    }
}
