using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages;

/// <summary>
/// Event pushed when a subscription is created, changed or triggered.
/// </summary>
[ProtoContract]
public class ProtoCHNotificationSubscriptionUpdateEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
{
    /// <summary>
    /// Keeps unknown fields so they survive a round trip.
    /// </summary>
    private IExtension __pbn__extensionData;
    /// <summary>
    /// Null means unset. The getter then falls back to CH_NOTIFICATION_SUBSCRIPTION_UPDATE_EVENT
    /// and field 1 is omitted.
    /// </summary>
    private ProtoCHPayloadType? __pbn__PayloadType;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_NOTIFICATION_SUBSCRIPTION_UPDATE_EVENT)]
    public ProtoCHPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_NOTIFICATION_SUBSCRIPTION_UPDATE_EVENT;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    /// <summary>
    ///     <para> Update action. See ProtoCHNotificationSubscriptionUpdateAction for more details.</para>
    /// </summary>
    [ProtoMember(2, Name = "action", IsRequired = true)]
    public ProtoCHNotificationSubscriptionUpdateAction Action { get; set; } = ProtoCHNotificationSubscriptionUpdateAction.NOTIFICATION_SUBSCRIPTION_CREATED;
    /// <summary>
    ///     <para> Notification subscription information.</para>
    /// </summary>
    [ProtoMember(3, Name = "subscription", IsRequired = true)]
    public ProtoCHNotificationSubscription Subscription { get; set; }
    /// <summary>
    ///     <para> Notification data. Expected only if update action == notification triggered.</para>
    /// </summary>
    [ProtoMember(4, Name = "data")]
    public ProtoCHNotificationData Data { get; set; }
    /// <summary>
    ///     <para> Unique identifier of the user who initiated the operation. Set if trader account is administrated by a user (broker)</para>
    /// </summary>
    [ProtoMember(5, Name = "userId")]
    public long UserId
    {
        // Reads 0 when unset. ShouldSerializeUserId separates "no administering user" from an
        // explicit 0.
        get => __pbn__UserId ?? default(long);
        set => __pbn__UserId = value;
    }
    private long? __pbn__UserId;

    public bool ShouldSerializeUserId() => __pbn__UserId != null;
    public void ResetUserId() => __pbn__UserId = null;

    /// <summary>
    /// UserId passes its set flag. Data may be null for any action other than a trigger.
    /// </summary>
    public void Log(IProtoLogBuilder builder)
    {
        builder
            .Property(Action, "Action")
            .Property(Data, "Data")
            .Property(Subscription, "Subscription")
            .Property(UserId, ShouldSerializeUserId(), "UserId");
    }

    uint IHasPayloadType.PayloadType => (uint) PayloadType;
}
