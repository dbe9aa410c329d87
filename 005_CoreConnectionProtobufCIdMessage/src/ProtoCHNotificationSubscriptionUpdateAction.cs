using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Members are the ones the messages name; values are this program's own numbering.
    /// </summary>
    [ProtoContract]
    public enum ProtoCHNotificationSubscriptionUpdateAction
    {
        NOTIFICATION_SUBSCRIPTION_CREATED = 1,
        // Values below chosen by this program (the ship names none); the stand-in uses the same.
        NOTIFICATION_SUBSCRIPTION_UPDATED = 2,
        NOTIFICATION_SUBSCRIPTION_DELETED = 3,
        // A price alert whose condition was met (it is then removed).
        NOTIFICATION_SUBSCRIPTION_TRIGGERED = 4
    }
}
