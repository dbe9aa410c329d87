/*
 * Response listing notification subscriptions as repeated field 2, alongside a payload type that
 * defaults to CH_NOTIFICATION_SUBSCRIPTION_LIST_RES and is written only when set explicitly. Log
 * passes the list to the builder's ListProperty and leaves the payload type out.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHNotificationSubscriptionListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
{
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_NOTIFICATION_SUBSCRIPTION_LIST_RES)]
    public ProtoCHPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_NOTIFICATION_SUBSCRIPTION_LIST_RES;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    uint IHasPayloadType.PayloadType => (uint) PayloadType;
    /// <summary>
    /// The list exists from construction and has no setter, so callers add to it and protobuf-net
    /// fills it in place while reading; an empty list writes nothing for field 2.
    /// </summary>
    [ProtoMember(2, Name = "recipientSubscription")]
    public List<ProtoCHNotificationSubscription> RecipientSubscription { get; } = new List<ProtoCHNotificationSubscription>();

    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger
            .ListProperty(RecipientSubscription, "RecipientSubscription");
    }
}
