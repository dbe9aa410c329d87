/*
 * Builds single-state popup notifications bound to the popup notification service. Each shortcut
 * fixes the state and forwards to Create. Create wraps the caption, the description and an
 * optional dismissal interval in a private subclass of SingleStatePopupNotificationBase. The
 * factory is exported under its own class too, and callers display a result by calling Show on it.
 */
using System;
using Core.Container.Attributes;

namespace Common.Domain.PopupNotifications
{
    /// <summary>Makes notifications that keep one state and close by themselves once shown.</summary>
    [Export(InstanceKind.Singleton, typeof(ISingleStatePopupNotificationFactory), typeof(SingleStatePopupNotificationFactory))]
    public class SingleStatePopupNotificationFactory : ISingleStatePopupNotificationFactory
    {
        /// <summary>
        /// Handed to every notification built, so all of them report to the same service.
        /// </summary>
        private readonly IPopupNotificationService _popupNotificationService;

        public SingleStatePopupNotificationFactory(IPopupNotificationService popupNotificationService)
        {
            _popupNotificationService = popupNotificationService;
        }

        /// <summary>
        /// The three state shortcuts pass no dismissal interval, leaving it null.
        /// </summary>
        public ISingleStatePopupNotification CreateSuccess(string caption, string description) => Create(PopupNotificationState.Success, caption, description);

        public ISingleStatePopupNotification CreateError(string caption, string description) => Create(PopupNotificationState.Error, caption, description);

        public ISingleStatePopupNotification CreateInformation(string caption, string description) => Create(PopupNotificationState.Information, caption, description);

        /// <summary>
        /// Omitting the interval here gives the same notification as CreateInformation.
        /// </summary>
        public ISingleStatePopupNotification CreateInformationWithInterval(string caption, string description, TimeSpan? dismissalInterval = null)
            => Create(PopupNotificationState.Information, caption, description, dismissalInterval);

        public ISingleStatePopupNotification Create(PopupNotificationState state, string caption, string description, TimeSpan? dismissalInterval = null)
            => new SingleStatePopupNotification(_popupNotificationService, state, caption, description, dismissalInterval);

        private sealed class SingleStatePopupNotification : SingleStatePopupNotificationBase
        {
            private readonly TimeSpan? _dismissInterval;

            /// <summary>
            /// The service and state go to the base; caption, description and interval stay fixed
            /// for the notification's lifetime.
            /// </summary>
            public SingleStatePopupNotification(IPopupNotificationService service, PopupNotificationState state, string caption, string description, TimeSpan? dismissInterval)
                : base(service, state)
            {
                Caption = caption;
                Description = description;
                _dismissInterval = dismissInterval;
            }

            public override string Caption { get; }

            public override string Description { get; }

            public override TimeSpan? DismissInterval => _dismissInterval;
        }
    }
}
