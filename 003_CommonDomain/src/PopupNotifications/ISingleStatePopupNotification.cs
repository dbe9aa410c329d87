namespace Common.Domain.PopupNotifications
{
    /// <summary>
    /// A notification whose state never changes; it closes by itself once shown.
    /// </summary>
    public interface ISingleStatePopupNotification : IPopupNotification
    {
    }
}
