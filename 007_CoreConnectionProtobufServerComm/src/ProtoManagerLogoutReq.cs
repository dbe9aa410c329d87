/*
 * A protobuf-net request message that holds only a payload-type tag in field 1. The tag defaults
 * to PROTO_MANAGER_LOGOUT_REQ and is written only after it has been assigned.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoManagerLogoutReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_LOGOUT_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_LOGOUT_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Goes through the getter, so an unset instance still reports the numeric value of
        /// PROTO_MANAGER_LOGOUT_REQ.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;
    }

}
