/*
 * Response message carrying a required long Time as field 2 besides a payload type that reads as
 * PROTO_X_TIME_RES until set; Log records Time only.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoXTimeRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = false, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_X_TIME_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_X_TIME_RES;
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        /// <summary>
        /// Clears the backing field, so PayloadType falls back to its default and field 1 is
        /// skipped on write.
        /// </summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// IsRequired makes protobuf-net write Time even when it is zero; TwosComplement encodes it
        /// as a plain varint, so a negative value takes ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "time", DataFormat = DataFormat.TwosComplement)]
        public long Time { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Time, nameof(Time));
        }

        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);
    }
}
