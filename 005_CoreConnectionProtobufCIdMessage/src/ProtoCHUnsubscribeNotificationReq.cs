/*
 * Request to cancel one notification subscription, named by required field 2, SubscriptionId.
 * PayloadType reads as CH_UNSUBSCRIBE_NOTIFICATION_REQ until set, and only an explicitly set value
 * is written as field 1.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHUnsubscribeNotificationReq : IExtensible, ILoggableProtoObject, IHasPayloadType
{
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    /// <summary>
    /// Stores unknown fields read from the wire so they stay with the object.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_UNSUBSCRIBE_NOTIFICATION_REQ)]
    public ProtoCHPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_UNSUBSCRIBE_NOTIFICATION_REQ;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    /// <summary>
    ///     <para> Unique identifier of the subscription</para>
    /// </summary>
    [ProtoMember(2, Name = "subscriptionId", IsRequired = true)]
    public long SubscriptionId { get; set; }

    /// <summary>
    /// Logs the subscription id only; the payload type is not part of the log.
    /// </summary>
    public void Log(IProtoLogBuilder builder)
    {
        builder.Property(SubscriptionId, "SubscriptionId");
    }

    uint IHasPayloadType.PayloadType => (uint) PayloadType;
}
