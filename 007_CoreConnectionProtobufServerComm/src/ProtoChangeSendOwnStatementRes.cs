/*
 * Defines a protobuf-net response message whose only field is its payload type. It does not
 * implement ILoggableProtoObject, so it has no Log method.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoChangeSendOwnStatementRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        #region IExtensible Implementation

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #endregion

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CHANGE_SEND_OWN_STATEMENT_RES)]
        public ProtoCSPayloadType PayloadType
        {
            // An instance whose type was never assigned still reports the RES value.
            // ShouldSerializePayloadType stays false, so field 1 is omitted on write.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHANGE_SEND_OWN_STATEMENT_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCSPayloadType?);

        uint IHasPayloadType.PayloadType
        {
            // The checked cast throws OverflowException for a negative enum value.
            get => checked((uint)PayloadType);
        }
    }
}
