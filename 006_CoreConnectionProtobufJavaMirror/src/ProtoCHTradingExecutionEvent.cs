/*
 * Defines the protobuf-net message that reports one trading execution event. It is tagged by an
 * event type and may carry an order, position, deal or deposit/withdrawal record in fields 5 to 8.
 * The optional ids use nullable backing fields, so "never set" stays distinct from zero. Their
 * ShouldSerialize methods let protobuf-net skip unset ids, and Log passes the same presence flags
 * to the builder. The uint payload-type view serves code that dispatches on IHasPayloadType.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHTradingExecutionEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_TRADING_EXECUTION_EVENT)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_TRADING_EXECUTION_EVENT; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required field 2 is always written. A newly built event reports ORDER_ACCEPTED unless
        /// the sender assigns another type.
        /// </summary>
        [ProtoMember(2, Name = @"eventType", IsRequired = true)]
        public ProtoCHTradingExecutionEventType EventType { get; set; } = ProtoCHTradingExecutionEventType.ORDER_ACCEPTED;

        /// <summary>
        /// Marked obsolete, so any use raises a compiler warning. An unset value reads as 0, and
        /// only ShouldSerializeCtidTraderAccountId tells unset apart from an explicit 0.
        /// </summary>
        private long? __pbn__CtidTraderAccountId;
        [ProtoMember(3, Name = @"ctidTraderAccountId")]
        [Obsolete]
        public long CtidTraderAccountId
        {
            get { return __pbn__CtidTraderAccountId ?? default(long); }
            set { __pbn__CtidTraderAccountId = value; }
        }
        public bool ShouldSerializeCtidTraderAccountId() => __pbn__CtidTraderAccountId != null;
        public void ResetCtidTraderAccountId() => __pbn__CtidTraderAccountId = null;

        /// <summary>
        /// Same pattern as the account id: the getter returns 0 when unset, and field 4 is written
        /// only after a value has been assigned.
        /// </summary>
        private long? __pbn__StrategyProviderId;
        [ProtoMember(4, Name = @"strategyProviderId")]
        public long StrategyProviderId
        {
            get { return __pbn__StrategyProviderId ?? default(long); }
            set { __pbn__StrategyProviderId = value; }
        }
        public bool ShouldSerializeStrategyProviderId() => __pbn__StrategyProviderId != null;
        public void ResetStrategyProviderId() => __pbn__StrategyProviderId = null;

        /// <summary>
        /// A null record is left off the wire. Nothing in this class ties fields 5 to 8 to
        /// EventType or limits how many of them are set.
        /// </summary>
        [ProtoMember(5, Name = @"order")]
        public ProtoCHOrder Order { get; set; }

        [ProtoMember(6, Name = @"position")]
        public ProtoCHPosition Position { get; set; }

        [ProtoMember(7, Name = @"deal")]
        public ProtoCHDeal Deal { get; set; }

        [ProtoMember(8, Name = @"depositWithdraw")]
        public ProtoCHDepositWithdraw DepositWithdraw { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            // The two optional ids are logged with their presence flags, so the builder can tell
            // an unset id from a zero. The nested records are passed whole, whether null or not.
            builder.Property(this.CtidTraderAccountId, ShouldSerializeCtidTraderAccountId(), nameof(this.CtidTraderAccountId))
                .Property(this.Deal, nameof(this.Deal))
                .Property(this.DepositWithdraw, nameof(this.DepositWithdraw))
                .Property(this.EventType, nameof(this.EventType))
                .Property(this.Order, nameof(this.Order))
                .Property(this.Position, nameof(this.Position))
                .Property(this.StrategyProviderId, ShouldSerializeStrategyProviderId(), nameof(this.StrategyProviderId))
                ;
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
