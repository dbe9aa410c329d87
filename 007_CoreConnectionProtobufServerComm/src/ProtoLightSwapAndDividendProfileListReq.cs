/*
 * A protobuf-net request message with no content beyond its payload-type tag in field 1. The tag
 * defaults to PROTO_LIGHT_SWAP_AND_DIVIDEND_PROFILE_LIST_REQ.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoLightSwapAndDividendProfileListReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_LIGHT_SWAP_AND_DIVIDEND_PROFILE_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // Worked case: on a new instance the backing field is null, so this returns
            // PROTO_LIGHT_SWAP_AND_DIVIDEND_PROFILE_LIST_REQ rather than the enum's zero value.
            // ShouldSerializePayloadType is false, so nothing is written.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_LIGHT_SWAP_AND_DIVIDEND_PROFILE_LIST_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;
        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;
    }

}
