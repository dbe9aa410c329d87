/*
 * Holds one point of an equity chart as a protobuf-net message: a required timestamp, balance,
 * equity, minimum equity and maximum equity, plus an optional MoneyDigits. The five required
 * fields are plain auto-properties that protobuf-net always writes, even at zero. MoneyDigits
 * keeps its presence in a nullable field read by ShouldSerializeMoneyDigits. Log reports the
 * members in declaration order.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoEquityChartData : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        /// <summary>
        /// Timestamp is unsigned, while Balance and the equity fields are signed longs that can
        /// hold negative values.
        /// </summary>
        [ProtoMember(1, Name = @"timestamp", IsRequired = true)]
        public ulong Timestamp { get; set; }

        [ProtoMember(2, Name = @"balance", IsRequired = true)]
        public long Balance { get; set; }

        [ProtoMember(3, Name = @"equity", IsRequired = true)]
        public long Equity { get; set; }

        [ProtoMember(4, Name = @"minEquity", IsRequired = true)]
        public long MinEquity { get; set; }

        [ProtoMember(5, Name = @"maxEquity", IsRequired = true)]
        public long MaxEquity { get; set; }

        [ProtoMember(6, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            // Reads 0 when unset, and only ShouldSerializeMoneyDigits tells an explicit 0 from an
            // absent value.
            get => __pbn__MoneyDigits ?? default;
            set => __pbn__MoneyDigits = value;
        }

        public bool ShouldSerializeMoneyDigits() => this.__pbn__MoneyDigits != null;

        public void ResetMoneyDigits() => this.__pbn__MoneyDigits = null;

        private uint? __pbn__MoneyDigits;

        /// <summary>
        /// Logs all the properties.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(Timestamp, nameof(Timestamp))
                .Property(Balance, nameof(Balance))
                .Property(Equity, nameof(Equity))
                .Property(MinEquity, nameof(MinEquity))
                .Property(MaxEquity, nameof(MaxEquity))
                .Property(MoneyDigits, this.ShouldSerializeMoneyDigits(), nameof(MoneyDigits));
        }
    }
}
