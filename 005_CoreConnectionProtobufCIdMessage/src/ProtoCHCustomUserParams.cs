/*
 * Carries one required key/value string pair as a protobuf message and writes both strings to a
 * log builder. Unknown fields read from the wire are kept in the extension slot, so they survive a
 * read-then-write round trip.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHCustomUserParams : global::ProtoBuf.IExtensible, ILoggableProtoObject
    {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"key")]
    public string Key { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"value")]
    public string Value { get; set; }

    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    public void Log(IProtoLogBuilder builder)
    {
        builder
            .Property(Key, nameof(Key))
            .Property(Value, nameof(Value));
    }
  }
}
