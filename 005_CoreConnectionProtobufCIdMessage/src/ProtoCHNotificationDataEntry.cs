/*
 * Serializes one required name and value string pair. Unrecognized fields read from the wire stay
 * in the extension slot, so writing the object back reproduces them. Log reports both strings.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHNotificationDataEntry : global::ProtoBuf.IExtensible, ILoggableProtoObject
    {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"name")]
    public string Name { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"value")]
    public string Value { get; set; }

    /// <summary>
    /// Created only when GetExtensionObject is called with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    public void Log(IProtoLogBuilder builder)
    {
        builder
            .Property(Name, nameof(Name))
            .Property(Value, nameof(Value));
    }
  }
}
