/*
 * Base for popup notifications that hand display and closing to an IPopupNotificationService,
 * while subclasses supply the caption, the description and the state. Show passes the instance to
 * the service. If State is already final, meaning anything other than InProgress, Show then
 * requests a delayed close. Subclasses call InvokeClosed when they finish and choose a delayed or
 * an immediate close. They call InvokeBringIntoView to have the service surface the notification.
 */
using Core.Framework.Extension.Threading.Asserts;
using System;

namespace Common.Domain.PopupNotifications
{
    public abstract class PopupNotificationBase : IPopupNotification
    {
        private readonly IPopupNotificationService _popupNotificationService;

        public abstract string Caption { get; }
        public abstract string Description { get; }
        public PopupNotificationState State { get; protected set; }
        public bool LowestPriority { get; private set; }

        protected PopupNotificationBase(IPopupNotificationService popupNotificationService)
        {
            _popupNotificationService = popupNotificationService;
        }

        public virtual void OnShown()
        {
            ThreadAssert.IsMain();
        }
        
        public void Show()
        {
            ThreadAssert.IsMain();
            
            _popupNotificationService.ShowNotification(this);

            // Checked after ShowNotification, so a notification that is already finished is still
            // handed to the service before its delayed close is requested.
            if (State.IsFinalState())
            {
                InvokeClosed();
            }
        }
        
        public void ShowWithLowestPriority()
        {
            LowestPriority = true;
            Show();
        }

        public virtual TimeSpan? DismissInterval => null;

        protected void InvokeClosed(bool force = false)
        {
            ThreadAssert.IsMain();

            // force skips the delay and removes the notification at once. Otherwise the service's
            // delayed close is used.
            if (force)
            {
                _popupNotificationService.CloseNotificationImmediately(this);
                return;
            }
            
            _popupNotificationService.CloseNotificationWithDelay(this);
        }

        protected void InvokeBringIntoView()
        {
            ThreadAssert.IsMain();
            
            _popupNotificationService.BringNotificationIntoViewNotification(this);
        }
    }
}
