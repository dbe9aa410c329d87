/*
 * Defines the insert-trendbar response, which carries the payload type and a repeated list of
 * ProtoInsertTrendbarError items under field 2. Log passes only that list to the builder. The
 * payload type reaches dispatching code through the explicit IHasPayloadType member.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoInsertTrendbarRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_INSERT_TRENDBAR_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_INSERT_TRENDBAR_RES;
      set => __pbn__PayloadType = value;
    }
    private ProtoCSPayloadType? __pbn__PayloadType;
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// Created with the object and get-only, so readers can iterate it without a null check. A
    /// response with no errors simply leaves it empty and writes nothing for field 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"error")]
    public List<ProtoInsertTrendbarError> Error { get; } = new List<ProtoInsertTrendbarError>();

    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      builder
        .ListProperty(Error, "Error");
    }
uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)(int)(PayloadType));
  }
}
