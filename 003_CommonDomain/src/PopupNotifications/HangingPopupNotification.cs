/*
 * A popup notification whose caption, description and state are fixed when it is constructed, and
 * which hands display and removal to an IPopupNotificationService. Show passes this instance to
 * the service. ShowWithLowestPriority first sets LowestPriority, and nothing clears it afterwards.
 * Close asks the service to remove the notification immediately. Nothing in this class closes it
 * on its own, and DismissInterval is always null. Every method except ShowWithLowestPriority
 * asserts that it runs on the main thread.
 */
using Core.Framework.Extension.Threading.Asserts;
using System;

namespace Common.Domain.PopupNotifications
{
    public sealed class HangingPopupNotification : IHangingPopupNotification
    {
        private readonly IPopupNotificationService _popupNotificationService;

        public string Description { get; }
        public string Caption { get; }
        public PopupNotificationState State { get; }
        public bool LowestPriority { get; private set; }

        public HangingPopupNotification(
            IPopupNotificationService popupNotificationService,
            PopupNotificationState state,
            string caption,
            string description)
        {
            _popupNotificationService = popupNotificationService;
            Caption = caption;
            Description = description;
            State = state;
        }

        public void OnShown()
        {
            ThreadAssert.IsMain();
        }

        public void Show()
        {
            ThreadAssert.IsMain();
            _popupNotificationService.ShowNotification(this);
        }
        
        public void ShowWithLowestPriority()
        {
            LowestPriority = true;
            Show();
        }

        public TimeSpan? DismissInterval => null;

        public void Close()
        {
            ThreadAssert.IsMain();
            _popupNotificationService.CloseNotificationImmediately(this);
        }
    }
}
