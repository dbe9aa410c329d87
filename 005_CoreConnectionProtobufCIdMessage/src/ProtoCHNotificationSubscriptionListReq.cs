/*
 * Request for the list of notification subscriptions that carries nothing but its payload type.
 * The nullable backing field makes the getter fall back to CH_NOTIFICATION_SUBSCRIPTION_LIST_REQ,
 * while ShouldSerializePayloadType keeps field 1 off the wire until PayloadType is set;
 * ResetPayloadType returns to that state.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHNotificationSubscriptionListReq : IExtensible, IHasPayloadType
{
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_NOTIFICATION_SUBSCRIPTION_LIST_REQ)]
    public ProtoCHPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_NOTIFICATION_SUBSCRIPTION_LIST_REQ;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    uint IHasPayloadType.PayloadType => (uint) PayloadType;
}
