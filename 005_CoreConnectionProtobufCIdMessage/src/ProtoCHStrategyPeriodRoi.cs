/*
 * Carries one period's four ROI figures as a protobuf-net message in which every member is
 * required and written on each serialize. ProtoCHStrategyProvider holds a list of these in
 * PeriodRoi. Log sends the two balance-based figures through SecureProperty and the rest through
 * Property.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHStrategyPeriodRoi : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// Because Period is required, a new instance sends STRATEGY_PROVIDER_PERIOD_ROI_ALL when
        /// it is never assigned.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"period")]
        public ProtoCHStrategyPeriodType Period { get; set; } = ProtoCHStrategyPeriodType.STRATEGY_PROVIDER_PERIOD_ROI_ALL;

        [ProtoMember(2, IsRequired = true, Name = @"balanceRoi")]
        public double BalanceRoi { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"commissionAdjustedBalanceRoi")]
        public double CommissionAdjustedBalanceRoi { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"equityRoi")]
        public double EquityRoi { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"commissionAdjustedEquityRoi")]
        public double CommissionAdjustedEquityRoi { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            // Calls follow alphabetical order of property name.
            builder
                .SecureProperty(BalanceRoi, nameof(BalanceRoi))
                .SecureProperty(CommissionAdjustedBalanceRoi, nameof(CommissionAdjustedBalanceRoi))
                .Property(CommissionAdjustedEquityRoi, nameof(CommissionAdjustedEquityRoi))
                .Property(EquityRoi, nameof(EquityRoi))
                .Property(Period, nameof(Period));
        }
    }
}
