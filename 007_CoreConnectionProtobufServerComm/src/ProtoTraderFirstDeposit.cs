/*
 * Records a trader's first deposit as a protobuf-net message with a required trader id, deposit
 * amount and final flag, plus an optional timestamp and MoneyDigits. The optional members store
 * their presence in nullable backing fields read by their ShouldSerialize methods. Log passes
 * those flags and sends Timestamp through TimestampProperty.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoTraderFirstDeposit : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"traderId", IsRequired = true)]
        public ulong TraderId { get; set; }

        /// <summary>
        /// FirstDeposit is unsigned, so it cannot hold a negative amount.
        /// </summary>
        [ProtoMember(2, Name = @"firstDeposit", IsRequired = true)]
        public ulong FirstDeposit { get; set; }

        [ProtoMember(3, Name = @"timestamp")]
        public ulong Timestamp
        {
            // Reads 0 when unset, and ShouldSerializeTimestamp tells that apart from an explicit
            // 0.
            get => __pbn__Timestamp ?? default;
            set => __pbn__Timestamp = value;
        }

        public bool ShouldSerializeTimestamp() => __pbn__Timestamp != null;

        public void ResetTimestamp() => __pbn__Timestamp = null;

        private ulong? __pbn__Timestamp;

        /// <summary>
        /// Tag 4 is required, so false is written as well, and a reader always receives an explicit
        /// value rather than an absent field.
        /// </summary>
        [ProtoMember(4, Name = @"firstDepositIsFinal", IsRequired = true)]
        public bool FirstDepositIsFinal { get; set; }

        [ProtoMember(5, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            get => __pbn__MoneyDigits ?? default;
            set => __pbn__MoneyDigits = value;
        }

        public bool ShouldSerializeMoneyDigits() => this.__pbn__MoneyDigits != null;

        public void ResetMoneyDigits() => this.__pbn__MoneyDigits = null;

        private uint? __pbn__MoneyDigits;

        /// <summary>
        /// Logs all the properties.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(FirstDeposit, nameof(FirstDeposit))
                .Property(FirstDepositIsFinal, nameof(FirstDepositIsFinal))
                .Property(MoneyDigits, this.ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .TimestampProperty(Timestamp, this.ShouldSerializeTimestamp(), nameof(Timestamp))
                .Property(TraderId, nameof(TraderId));
        }
    }
}
