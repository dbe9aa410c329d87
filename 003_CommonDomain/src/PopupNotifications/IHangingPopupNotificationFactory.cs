/*
 * Creates closable popup notifications of three kinds, success, error and information, each built
 * from a caption and a description.
 */
namespace Common.Domain.PopupNotifications
{
    public interface IHangingPopupNotificationFactory
    {
        IHangingPopupNotification CreateSuccess(string caption, string description);
        IHangingPopupNotification CreateError(string caption, string description);
        IHangingPopupNotification CreateInformation(string caption, string description);
    }
}
