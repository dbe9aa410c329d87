/*
 * Wraps one required string id in a protobuf-net message, keeps any unknown fields through the
 * extension slot, and logs the id through the shared builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
   [global::ProtoBuf.ProtoContract()]
  public class ProtoDeletedDepthQuote : IExtensible, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    /// <summary>
    /// Because the field is required, tag 1 is written on every serialization.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default, IsRequired = true)]
    public string Id { get; set; }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    public void Log(IProtoLogBuilder builder)
    {
        builder.Property(Id, nameof(Id));
    }
  }
}
