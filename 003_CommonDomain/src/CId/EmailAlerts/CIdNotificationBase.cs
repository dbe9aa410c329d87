/*
 * Base class for alert notifications. It stores the alert type, which is fixed, and the
 * last-update time, which derived classes may set. Derived classes raise the shared Updated event
 * through RaiseUpdated after they change their fields.
 */
using System;
using Common.Domain.CId.Account;
using Common.Domain.Trading;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.CId.EmailAlerts;

public class CIdNotificationBase : ICIdNotification
{
    protected CIdNotificationBase(DateTime utcLastUpdateTime, EmailAlertType notificationType)
    {
        UtcLastUpdateTime = utcLastUpdateTime;
        NotificationType = notificationType;
    }

    public DateTime UtcLastUpdateTime { get; protected set; }
    public event Action Updated;

    public EmailAlertType NotificationType { get; }

    /// <summary>
    /// Updated is an event of this class, so derived classes cannot invoke it themselves and must
    /// call this method.
    /// </summary>
    protected void RaiseUpdated()
    {
        Updated.Raise();
    }
}
