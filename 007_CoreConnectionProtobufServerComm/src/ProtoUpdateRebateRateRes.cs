/*
 * Carries only a payload type, so a default instance is a complete response identified by that
 * type alone. It implements IHasPayloadType but not ILoggableProtoObject.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoUpdateRebateRateRes : global::ProtoBuf.IExtensible, IHasPayloadType
    {
        /// <summary>
        /// Unknown fields read from the wire land here and are written back out when the message is
        /// serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_UPDATE_REBATE_RATE_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_UPDATE_REBATE_RATE_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Checked cast: an enum value outside the uint range throws OverflowException rather than
        /// sending a wrapped number.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
