/*
 * Defines the protobuf-net reply to the introducing-broker list request: a payload type that
 * defaults to its own response constant, a repeated list of traders and a required flag telling
 * whether more remain. Log writes the flag first, then the list.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using Core.Connection.Protobuf.Common;
    using ProtoBuf;
    using System.Collections.Generic;
    using System.ComponentModel;

    [ProtoContract]
    public class ProtoIntroducingBrokerListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension extensionData;

        private ProtoCSPayloadType? payloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_INTRODUCING_BROKER_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => this.payloadType ?? ProtoCSPayloadType.PROTO_INTRODUCING_BROKER_LIST_RES;
            set => this.payloadType = value;
        }

        public bool ShouldSerializePayloadType() => this.payloadType.HasValue;

        public void ResetPayloadType() => this.payloadType = null;

        /// <summary>
        /// Exposes the enum as a uint for code that dispatches on IHasPayloadType; an unset field
        /// still yields the response constant.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;

        /// <summary>
        /// Get-only and created empty, so deserialization fills this list, and an empty list puts
        /// nothing on the wire.
        /// </summary>
        [ProtoMember(2, Name = "introducingBroker")]
        public List<ProtoTrader> IntroducingBroker { get; } = new List<ProtoTrader>();

        [ProtoMember(3, Name = "hasMore", IsRequired = true)]
        public bool HasMore { get; set; }

        /// <inheritdoc />
        public void Log(IProtoLogBuilder builder)
        {
            _ = builder.Property(this.HasMore, nameof(this.HasMore))
                .ListProperty(this.IntroducingBroker, nameof(this.IntroducingBroker));
        }
    }
}
