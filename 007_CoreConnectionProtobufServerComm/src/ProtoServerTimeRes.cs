/*
 * Defines a protobuf-net response message that carries a single required time value in
 * milliseconds and can log it. The payload type falls back to this response's own code.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoServerTimeRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_SERVER_TIME_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SERVER_TIME_RES; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// The field is required and has no presence tracking, so 0 is written and read as a real
        /// value.
        /// </summary>
        [ProtoMember(2, Name = @"timeInMillis", IsRequired = true)]
        public long TimeInMillis { get; set; }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // The value is logged as a plain number, with no presence flag.
            protoLogger
                .Property(TimeInMillis, nameof(TimeInMillis));
        }
    }
}
