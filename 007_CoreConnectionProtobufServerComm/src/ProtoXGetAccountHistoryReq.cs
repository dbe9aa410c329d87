/*
 * Request message with two required long fields, FromTime as field 2 and ToTime as field 3,
 * besides a payload type reading as PROTO_XGET_ACCOUNT_HISTORY_REQ until set; Log records both
 * values.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoXGetAccountHistoryReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = false, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_XGET_ACCOUNT_HISTORY_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_XGET_ACCOUNT_HISTORY_REQ;
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// IsRequired makes protobuf-net write FromTime and ToTime even when zero, as plain varints
        /// under TwosComplement, where a negative value takes ten bytes; nothing here checks that
        /// FromTime is before ToTime.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "fromTime", DataFormat = DataFormat.TwosComplement)]
        public long FromTime { get; set; }

        [ProtoMember(3, IsRequired = true, Name = "toTime", DataFormat = DataFormat.TwosComplement)]
        public long ToTime { get; set; }
        /// <summary>
        /// Checked cast: an out-of-range enum value throws.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(FromTime, nameof(FromTime))
                .Property(ToTime, nameof(ToTime));
        }
    }
}
