/*
 * A response carrying a created link's id and its short link; both are required and written on
 * every serialization.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCIDMarketingLinkCreateRes : IExtensible, IHasPayloadType, ILoggableProtoObject
{
    ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    private ProtoBuf.IExtension __pbn__extensionData;

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_MANAGER_MARKETING_LINK_CREATE_RES)]
    public ProtoCHPayloadType PayloadType
    {
        // When field 1 is absent, the getter falls back to this response's own payload type
        // constant.
        get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_MARKETING_LINK_CREATE_RES;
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

    [ProtoMember(2, Name = "id", IsRequired = true)]
    public long Id { get; set; }

    [ProtoMember(3, Name = "shortLink", IsRequired = true)]
    public string ShortLink { get; set; }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    /// <summary>
    /// Both values are logged without presence flags, because they are required fields with no
    /// nullable backing.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger
            .Property(Id, nameof(Id))
            .Property(ShortLink, nameof(ShortLink));
    }
}
