/*
 * Defines the protobuf-net event message for one trading execution. It has a required eventType
 * (field 2), traderLogin (field 3) and plantId (field 4), an optional strategyProviderId (field 5)
 * and environment string (field 11), and optional nested ProtoCHDeal (field 8),
 * ProtoCHDepositWithdraw (field 9) and ProtoJMDeal (field 12) records. Optional scalar fields use
 * nullable backing values with ShouldSerializeX and ResetX, while the nested records are plain
 * references that are written only when not null. Field numbers 6, 7 and 10 are not used by this
 * contract. Log reports every data field and passes set flags for the two optional scalars.
 */
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror;
using Core.Connection.Protobuf.JavaMirror.Messages;
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMTradingExecutionEvent : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Null means no strategy provider was given. The getter then returns 0 and field 5 is
        /// skipped, while an explicit 0 is still written.
        /// </summary>
        private long? __pbn__StrategyProviderId;

        private string __pbn__Environment;

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_TRADING_EXECUTION_EVENT)]
        public ProtoCHPayloadType PayloadType
        {
            get
            {
                ProtoCHPayloadType? valueOrDefault = __pbn__PayloadType;
                return valueOrDefault.GetValueOrDefault(ProtoCHPayloadType.JM_TRADING_EXECUTION_EVENT);
            }
            set
            {
                __pbn__PayloadType = value;
            }
        }

        public bool ShouldSerializePayloadType()
        {
            return __pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            __pbn__PayloadType = null;
        }

        [ProtoMember(3, IsRequired = true, Name = "traderLogin", DataFormat = DataFormat.TwosComplement)]
        public long TraderLogin { get; set; }

        [ProtoMember(4, IsRequired = true, Name = "plantId", DataFormat = DataFormat.Default)]
        public string PlantId { get; set; }

        [ProtoMember(5, IsRequired = false, Name = "strategyProviderId", DataFormat = DataFormat.TwosComplement)]
        public long StrategyProviderId
        {
            get
            {
                long? valueOrDefault = __pbn__StrategyProviderId;
                return valueOrDefault.GetValueOrDefault();
            }
            set
            {
                __pbn__StrategyProviderId = value;
            }
        }

        public bool ShouldSerializeStrategyProviderId()
        {
            return __pbn__StrategyProviderId != null;
        }

        public void ResetStrategyProviderId()
        {
            __pbn__StrategyProviderId = null;
        }

        /// <summary>
        /// Marked Obsolete but still mapped to field 8, so it is read and written like any other
        /// member. Log also still reports it.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = "deal", DataFormat = DataFormat.Default)]
        [Obsolete]
        public ProtoCHDeal Deal { get; set; }

        [ProtoMember(9, IsRequired = false, Name = "depositWithdraw", DataFormat = DataFormat.Default)]
        public ProtoCHDepositWithdraw DepositWithdraw { get; set; }

        [ProtoMember(11, IsRequired = false, Name = "environment", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Environment
        {
            get
            {
                // An unset value reads as "". Only an assigned value, even "", makes
                // ShouldSerializeEnvironment true and puts field 11 on the wire.
                return __pbn__Environment ?? "";
            }
            set
            {
                __pbn__Environment = value;
            }
        }

        public bool ShouldSerializeEnvironment()
        {
            return __pbn__Environment != null;
        }

        public void ResetEnvironment()
        {
            __pbn__Environment = null;
        }

        [ProtoMember(12, IsRequired = false, Name = "jmDeal", DataFormat = DataFormat.Default)]
        public ProtoJMDeal JmDeal { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(Deal)
                .Property(DepositWithdraw)
                .Property(Environment, ShouldSerializeEnvironment())
                .Property(EventType)
                .Property(JmDeal)
                .Property(PlantId)
                .Property(StrategyProviderId, ShouldSerializeStrategyProviderId())
                .Property(TraderLogin);
        }

        /// <summary>
        /// The initializer runs in the constructor, so a new event reports ORDER_ACCEPTED. Because
        /// the field is required, it is written every time, and a message that carries field 2
        /// replaces the value when read.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "eventType")]
        public ProtoCHTradingExecutionEventType EventType { get; set; } = ProtoCHTradingExecutionEventType.ORDER_ACCEPTED;
    }
}
