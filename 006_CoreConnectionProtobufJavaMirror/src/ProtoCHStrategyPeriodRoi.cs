/*
 * Defines a protobuf-net message giving return-on-investment figures for one period: a period type
 * plus balance-based and equity-based ratios, each with a commission-adjusted variant. All five
 * members are required, so each is written on every serialization even when it is zero, and Log
 * hands them to a proto log builder.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror.Messages;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHStrategyPeriodRoi : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        /// <summary>
        /// A new instance starts at STRATEGY_PROVIDER_PERIOD_ROI_ALL until Period is assigned or
        /// field 1 is read.
        /// </summary>
        [ProtoMember(1, Name = "period", IsRequired = true)]
        public ProtoCHStrategyPeriodType Period { get; set; } = ProtoCHStrategyPeriodType.STRATEGY_PROVIDER_PERIOD_ROI_ALL;

        [ProtoMember(2, Name = "balanceRoi", IsRequired = true)]
        public double BalanceRoi { get; set; }

        [ProtoMember(3, Name = "commissionAdjustedBalanceRoi", IsRequired = true)]
        public double CommissionAdjustedBalanceRoi { get; set; }

        [ProtoMember(4, Name = "equityRoi", IsRequired = true)]
        public double EquityRoi { get; set; }

        [ProtoMember(5, Name = "commissionAdjustedEquityRoi", IsRequired = true)]
        public double CommissionAdjustedEquityRoi { get; set; }

        /// <summary>
        /// The two balance ratios are sent through SecureProperty, while the two equity ratios and
        /// the period use plain Property.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
          builder.SecureProperty(this.BalanceRoi, "BalanceRoi").SecureProperty(this.CommissionAdjustedBalanceRoi, "CommissionAdjustedBalanceRoi").Property(this.CommissionAdjustedEquityRoi, "CommissionAdjustedEquityRoi").Property(this.EquityRoi, "EquityRoi").Property(this.Period, "Period");
        }
    }
}
