/*
 * Creates single-state popup notifications for success, error or information from a caption and a
 * description. CreateInformationWithInterval also takes a nullable dismissal interval. That
 * interval defaults to null when the caller leaves it out.
 */
using System;

namespace Common.Domain.PopupNotifications
{
    public interface ISingleStatePopupNotificationFactory
    {
        ISingleStatePopupNotification CreateSuccess(string caption, string description);
        ISingleStatePopupNotification CreateError(string caption, string description);
        ISingleStatePopupNotification CreateInformation(string caption, string description);
        ISingleStatePopupNotification CreateInformationWithInterval(
            string caption,
            string description,
            TimeSpan? dismissalInterval = null);
    }
}
