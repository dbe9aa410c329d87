/*
 * A request with no data beyond its payload type. It does not implement ILoggableProtoObject, so
 * it has no Log method.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCIDMarketingLinkListReq : IExtensible, IHasPayloadType
{
    ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    private ProtoBuf.IExtension __pbn__extensionData;

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_MANAGER_MARKETING_LINK_LIST_REQ)]
    public ProtoCHPayloadType PayloadType
    {
        // A fresh instance has a null backing field, so ShouldSerializePayloadType is false and
        // nothing is written, which gives an empty message. Decoding that empty message still
        // yields CH_MANAGER_MARKETING_LINK_LIST_REQ through this fallback.
        get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_MARKETING_LINK_LIST_REQ;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType()
    {
        return __pbn__PayloadType != null;
    }

    public void ResetPayloadType()
    {
        __pbn__PayloadType = null;
    }

    private ProtoCHPayloadType? __pbn__PayloadType;

    uint IHasPayloadType.PayloadType => (uint)PayloadType;
}
