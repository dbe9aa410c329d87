using System;

namespace Common.Domain.CId.EmailAlerts;

/// <summary>
/// A cId notification setting; Updated fires after its fields change.
/// </summary>
public interface ICIdNotification
{
    DateTime UtcLastUpdateTime { get; }

    EmailAlertType NotificationType { get; }

    event Action Updated;
}

/// <summary>
/// Whether a notification is sent by email and by push.
/// </summary>
public interface ICIdEmailAlert : ICIdNotification
{
    bool SendEmail { get; }

    bool SendPush { get; }
}
