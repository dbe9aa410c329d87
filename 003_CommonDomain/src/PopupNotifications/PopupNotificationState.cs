/*
 * The states a popup notification can show: in progress, success, error, partial or information.
 */
namespace Common.Domain.PopupNotifications
{
    public enum PopupNotificationState
    {
        InProgress,

        Success,

        Error,

        Partial,

        Information
    }
}
