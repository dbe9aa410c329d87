/*
 * Fixes State at construction. Once shown, OnShown runs the base main-thread check and then
 * requests a delayed close through InvokeClosed.
 */
namespace Common.Domain.PopupNotifications
{
    public abstract class SingleStatePopupNotificationBase : PopupNotificationBase, ISingleStatePopupNotification
    {
        protected SingleStatePopupNotificationBase(IPopupNotificationService popupNotificationService, PopupNotificationState state) : base(popupNotificationService)
        {
            State = state;
        }
        
        public override void OnShown()
        {
            base.OnShown();
            InvokeClosed();
        }
    }
}
