/*
 * Defines an event message reporting one trader's equity next to its account SL equity threshold,
 * identified by login and plant id. All four data fields are required in protobuf-net, so each is
 * written even at its default, and Log reports every one of them. The payload type reads as the
 * set-event enum value unless assigned otherwise.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMMirroringEquitySLEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_SET_MIRRORING_EQUITY_SL_EVENT)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_SET_MIRRORING_EQUITY_SL_EVENT;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>
        /// default on the nullable field is null, which clears presence the same way as the other
        /// Reset methods.
        /// </summary>
        public void ResetPayloadType() => __pbn__PayloadType = default;
        [ProtoMember(2, IsRequired = true, Name = @"traderLogin")]
        public long TraderLogin { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"plantId")]
        public string PlantId { get; set; }

        /// <summary>
        /// Equity and the threshold are whole 64-bit numbers; this class applies no scaling to
        /// them.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"equity")]
        public long Equity { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"accountSlEquityThreshold")]
        public long AccountSlEquityThreshold { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AccountSlEquityThreshold, nameof(AccountSlEquityThreshold))
                .Property(Equity, nameof(Equity))
                .Property(PlantId, nameof(PlantId))
                .Property(TraderLogin, nameof(TraderLogin));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
