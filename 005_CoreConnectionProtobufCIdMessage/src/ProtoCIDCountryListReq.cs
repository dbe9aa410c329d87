/*
 * Defines a protobuf-net request for the country list that carries nothing but its payload type,
 * so its body holds at most field 1.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCIDCountryListReq : IExtensible, IHasPayloadType
{
    private IExtension? __pbn__extensionData;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_GET_COUNTRY_LIST_REQ)]
    public ProtoCHPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_COUNTRY_LIST_REQ; set => __pbn__PayloadType = value; }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    uint IHasPayloadType.PayloadType => (uint)PayloadType;
}
