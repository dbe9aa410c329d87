/*
 * A protobuf-net contract for one preference entry, holding a numeric id, a name, a string value
 * and a UTC creation timestamp, plus a Log method that writes these into a proto log builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public class ProtoCHPreferenceListEntry : IExtensible, ILoggableProtoObject
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;

        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it holds a default such as 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"entryId")]
        public long EntryId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"name")]
        public string Name { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"value")]
        public string Value { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"utcCreateTimestamp")]
        public long UtcCreateTimestamp { get; set; }

        #region Implementation of ILoggableProtoObject
        public void Log(IProtoLogBuilder builder)
        {
            // The log order differs from the field numbers: Value is written last, and the
            // timestamp goes through TimestampProperty rather than Property.
            builder.Property(EntryId, "EntryId").Property(Name, "Name").TimestampProperty(UtcCreateTimestamp, "UtcCreateTimestamp").Property(Value, "Value");
        }
        #endregion
    }
}
