/*
 * Defines the request and response contracts for creating a strategy provider, serialized with
 * protobuf-net. The request carries a trader account id, a name, an optional commission rate and a
 * list of trading styles. The response returns a single provider id. Each type keeps its
 * payload-type enum in field 1 and falls back to its own enum value when that field is unset. Both
 * types expose that value as a uint through IHasPayloadType.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHCreateStrategyProviderReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Tags 2 and 3 are marked required. Fields are matched on the wire by tag number, not by
        /// property name, so renumbering a member breaks compatibility with the peer.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "ctidTraderAccountId")]
        public long CtidTraderAccountId { get; set; }
        [ProtoMember(3, IsRequired = true, Name = "name")]
        public string Name { get; set; }
        [ProtoMember(4, IsRequired = false, Name = "commissionRate")]
        public int CommissionRate
        {
            // Reads 0 when the field never arrived or was reset. Only the nullable backing field
            // tells an explicit 0 apart from an absent value.
            get => __pbn__CommissionRate ?? default(int);
            set => __pbn__CommissionRate = value;
        }

        /// <summary>
        /// Get-only and created empty, so it is never null. protobuf-net fills repeated field 5 by
        /// adding items to this existing list.
        /// </summary>
        [ProtoMember(5, Name = "tradingStyle")]
        public List<ProtoCHTradingStyle> TradingStyle { get; } = new List<ProtoCHTradingStyle>();
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = "payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CREATE_STRATEGY_PROVIDER_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // When field 1 is absent, this reads as CH_CREATE_STRATEGY_PROVIDER_REQ, so a freshly
            // built request reports the right type without an assignment.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_CREATE_STRATEGY_PROVIDER_REQ;
            set => __pbn__PayloadType = value;
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
        /// <summary>
        /// protobuf-net calls ShouldSerialize methods by convention, so field 1 is written only
        /// after PayloadType has been assigned explicitly.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);
        private int? __pbn__CommissionRate;
        public bool ShouldSerializeCommissionRate() => __pbn__CommissionRate != null;
        public void ResetCommissionRate() => __pbn__CommissionRate = default(int?);
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Only the optional commission rate passes its set flag to the builder. The required
        /// fields pass just their values.
        /// </summary>
        public void Log(IProtoLogBuilder builder) => builder
            .Property(CommissionRate, ShouldSerializeCommissionRate(), nameof(CommissionRate))
            .Property(CtidTraderAccountId, nameof(CtidTraderAccountId))
            .Property(Name, nameof(Name))
            .ListProperty(TradingStyle, nameof(TradingStyle));

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }

    [ProtoContract]
    public class ProtoCHCreateStrategyProviderRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Required id in field 2; it reads 0 until it is assigned or decoded.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "strategyProviderId")]
        public long StrategyProviderId { get; set; }
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = "payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_CREATE_STRATEGY_PROVIDER_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_CREATE_STRATEGY_PROVIDER_RES;
            set => __pbn__PayloadType = value;
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        public void Log(IProtoLogBuilder builder) => builder
            .Property(StrategyProviderId, nameof(StrategyProviderId));

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
