/*
 * Defines the protobuf-net reply that carries the country list. It exposes its payload type
 * through IHasPayloadType and logs the list through a log builder.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCIDCountryListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
{
    private IExtension? __pbn__extensionData;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_GET_COUNTRY_LIST_RES)]
    public ProtoCHPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_COUNTRY_LIST_RES; set => __pbn__PayloadType = value; }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    public void Log(IProtoLogBuilder builder)
    {
        // Only the list is logged; the payload type is not passed to the builder.
        builder.ListProperty(Countries, nameof(Countries));
    }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    /// <summary>
    /// Get-only and created with the instance, so it is never null. protobuf-net adds to it while
    /// reading, and an empty list writes no field 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"countries")]
    public List<ProtoCIDCountry> Countries { get; } = new();
}
