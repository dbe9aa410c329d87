/*
 * Defines a protobuf-net request message that names one trader by id and can log it. The payload
 * type is optional with a fallback to this message's own code. The trader id is a plain required
 * field.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCreateTemporaryTraderPasswordReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_CREATE_TEMPORARY_TRADER_PASSWORD_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CREATE_TEMPORARY_TRADER_PASSWORD_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// This property has no nullable backing field and no ShouldSerialize method, so its
        /// presence is not tracked. IsRequired makes the serializer write it even when it is 0.
        /// </summary>
        [ProtoMember(2, Name = @"traderId", IsRequired = true)]
        public long TraderId { get; set; }


        public void Log(IProtoLogBuilder builder)
        {
            // No presence flag is passed, because this field has no notion of being unset.
            builder
                .Property(TraderId, nameof(TraderId));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
