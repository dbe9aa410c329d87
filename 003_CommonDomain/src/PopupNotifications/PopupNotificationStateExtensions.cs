namespace Common.Domain.PopupNotifications
{
    /// <summary>
    /// Helpers for notification states.
    /// </summary>
    public static class PopupNotificationStateExtensions
    {
        /// <summary>
        /// Every state except InProgress (still showing) counts as final.
        /// </summary>
        public static bool IsFinalState(this PopupNotificationState state)
        {
            return state != PopupNotificationState.InProgress;
        }
    }
}
