/*
 * Defines a protobuf-net message that carries a payload type tag and a repeated list of ProtoAsset
 * entries, and logs that list. When the payload type is unset, its getter returns
 * PROTO_ASSET_BY_NAME_RES, and the explicit IHasPayloadType member exposes that same value as a
 * uint.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoAssetByNameRes : IExtensible, ILoggableProtoObject, IHasPayloadType, IProtoAssetCollectionResponse
  {
    /// <summary>
    /// Holds wire fields this contract does not declare; GetExtensionObject creates it only when
    /// createIfMissing is true.
    /// </summary>
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCSPayloadType? __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_ASSET_BY_NAME_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ASSET_BY_NAME_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// The list is get-only and created with the object, so deserialization appends into it, and an
    /// empty list writes no field 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"asset")]
    public List<ProtoAsset> Asset { get; } = new List<ProtoAsset>();

    public void Log(IProtoLogBuilder builder)
    {
        builder.ListProperty(Asset, nameof(Asset));
    }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;
  }
}
