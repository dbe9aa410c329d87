/*
 * A request naming one marketing link by its numeric id, which is the only field besides the
 * payload type.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCIDMarketingLinkByIdReq : IExtensible, IHasPayloadType, ILoggableProtoObject
{
    ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    private ProtoBuf.IExtension __pbn__extensionData;

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_MANAGER_MARKETING_LINK_BY_ID_REQ)]
    public ProtoCHPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_MARKETING_LINK_BY_ID_REQ;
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

    /// <summary>
    /// IsRequired makes protobuf-net write Id even when it is 0, so a request for id 0 still
    /// carries field 2.
    /// </summary>
    [ProtoMember(2, Name = "id", IsRequired = true)]
    public long Id { get; set; }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    /// <summary>
    /// Uses the overload without a presence flag, since Id has no nullable backing field.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger
            .Property(Id, nameof(Id));
    }
}
