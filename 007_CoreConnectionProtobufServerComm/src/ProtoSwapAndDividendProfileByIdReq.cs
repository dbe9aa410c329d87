/*
 * A protobuf-net request message that asks for one swap and dividend profile by its id in field 2,
 * next to the payload-type tag in field 1. The tag defaults to
 * PROTO_SWAP_AND_DIVIDEND_PROFILE_BY_ID_REQ. Log records only the profile id, and IHasPayloadType
 * returns the tag cast to uint.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoSwapAndDividendProfileByIdReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SWAP_AND_DIVIDEND_PROFILE_BY_ID_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SWAP_AND_DIVIDEND_PROFILE_BY_ID_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Marked required, so an id of 0 is still written as field 2 instead of being omitted.
        /// </summary>
        [ProtoMember(2, Name = @"swapAndDividendProfileId", IsRequired = true)]
        public long SwapAndDividendProfileId { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(SwapAndDividendProfileId, nameof(this.SwapAndDividendProfileId));
        }
        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;
    }

}
