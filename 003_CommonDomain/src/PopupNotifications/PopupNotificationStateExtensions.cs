namespace Common.Domain.PopupNotifications
{
    /// <summary>
    /// Helpers for notification states.
    /// </summary>
    public static class PopupNotificationStateExtensions
    {
        /// <summary>
        /// Every state except Showing counts as final.
        /// </summary>
        public static bool IsFinalState(this PopupNotificationState state)
        {
            return state != PopupNotificationState.Showing;
        }
    }
}
