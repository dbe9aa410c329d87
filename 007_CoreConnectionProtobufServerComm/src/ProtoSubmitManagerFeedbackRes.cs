/*
 * Defines a protobuf-net response message that holds nothing but its payload type. The payload
 * type falls back to this response's own code.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoSubmitManagerFeedbackRes: IExtensible, IHasPayloadType
    {
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_SUBMIT_MANAGER_FEEDBACK_RES)]
        public ProtoCSPayloadType PayloadType
        {
            // A null backing field means unset. ShouldSerializePayloadType then returns false,
            // while the getter still yields this response's code.
            get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SUBMIT_MANAGER_FEEDBACK_RES; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
