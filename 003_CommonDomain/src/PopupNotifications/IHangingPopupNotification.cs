/*
 * A popup notification that can be closed explicitly through Close.
 */
namespace Common.Domain.PopupNotifications
{
    public interface IHangingPopupNotification : IPopupNotification
    {
        void Close();
    }
}
