/*
 * Wraps a repeated list of name/value entry messages as one protobuf message and logs the whole
 * list through ListProperty.
 */
using System.Collections.Generic;

using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHNotificationData : global::ProtoBuf.IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Never null and never replaced. Deserialization appends into it, and zero entries produce
        /// no field 1 on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"entries")]
        public List<ProtoCHNotificationDataEntry> Entries { get; } = new List<ProtoCHNotificationDataEntry>();

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        public void Log(IProtoLogBuilder builder)
        {
            builder.ListProperty(Entries, nameof(Entries));
        }
    }
}
