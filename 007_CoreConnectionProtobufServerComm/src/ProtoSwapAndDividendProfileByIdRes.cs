/*
 * A protobuf-net response message that returns one ProtoSwapAndDividendProfile as a nested message
 * in field 2, with the payload-type tag in field 1. The tag defaults to
 * PROTO_SWAP_AND_DIVIDEND_PROFILE_BY_ID_RES. Log passes the whole profile object to the builder.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoSwapAndDividendProfileByIdRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SWAP_AND_DIVIDEND_PROFILE_BY_ID_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SWAP_AND_DIVIDEND_PROFILE_BY_ID_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Written as an embedded message. Being required, it is emitted whenever it is present,
        /// regardless of default-value checks.
        /// </summary>
        [ProtoMember(2, Name = @"swapAndDividendProfile", IsRequired = true)]
        public ProtoSwapAndDividendProfile SwapAndDividendProfile { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(SwapAndDividendProfile, nameof(this.SwapAndDividendProfile));
        }
        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;
    }

}
