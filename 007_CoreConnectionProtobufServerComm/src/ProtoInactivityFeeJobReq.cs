/*
 * Protobuf-net request message that holds only its payload type tag, and keeps any fields it does
 * not recognise in an extension object.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;


namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract()]
    public class ProtoInactivityFeeJobReq : IExtensible, IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_INACTIVITY_FEE_JOB_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_INACTIVITY_FEE_JOB_REQ;
            set => __pbn__PayloadType = value;
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        private IExtension __pbn__extensionData;
        /// <summary>
        /// Protobuf-net calls this to store unrecognised fields; the backing field is filled
        /// lazily, and with createIfMissing false the call can return null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoCSPayloadType? __pbn__PayloadType;
    }
}
