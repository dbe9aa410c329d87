/*
 * A protobuf-net response message that returns a repeated list of ProtoLightSwapAndDividendProfile
 * items in field 2, with the payload-type tag in field 1. The tag defaults to
 * PROTO_LIGHT_SWAP_AND_DIVIDEND_PROFILE_LIST_RES. Log hands the list to the builder's
 * ListProperty.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.Collections.Generic;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoLightSwapAndDividendProfileListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_LIGHT_SWAP_AND_DIVIDEND_PROFILE_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_LIGHT_SWAP_AND_DIVIDEND_PROFILE_LIST_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        public void Log(IProtoLogBuilder builder)
        {
            // ListProperty is used because the value is a collection, not a single property value.
            builder.ListProperty(SwapAndDividendProfile, nameof(this.SwapAndDividendProfile));
        }
        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;
        /// <summary>
        /// The list has no setter and is created with the object. Callers and protobuf-net add
        /// items to this same instance. An empty list puts no field 2 entries on the wire.
        /// </summary>
        [ProtoMember(2, Name = @"swapAndDividendProfile")]
        public List<ProtoLightSwapAndDividendProfile> SwapAndDividendProfile { get; } = new List<ProtoLightSwapAndDividendProfile>();
    }

}
