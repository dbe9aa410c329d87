/*
 * Protobuf-net message for one entry of a trader's financial history, with the same tags, types
 * and Log layout as the strategy provider history message. Tags 1 to 6 are required and written
 * even at zero, the Obsolete ToTimestamp included. MoneyDigits and TimeWeightedRoi are optional: a
 * nullable backing field records whether each was set, protobuf-net checks the ShouldSerialize
 * method before writing it, and the Reset method clears it.
 */
using System;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMTraderFinancialHistory : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"timestamp")]
        public long Timestamp { get; set; }
        /// <summary>
        /// Marked Obsolete, but it still carries tag 2 as a required field and is logged below.
        /// </summary>
        [Obsolete]
        [ProtoMember(2, IsRequired = true, Name = @"toTimestamp")]
        public long ToTimestamp { get; set; }
        [ProtoMember(3, IsRequired = true, Name = @"balance")]
        public long Balance { get; set; }
        [ProtoMember(4, IsRequired = true, Name = @"equity")]
        public long Equity { get; set; }
        [ProtoMember(5, IsRequired = true, Name = @"maxEquity")]
        public long MaxEquity { get; set; }
        [ProtoMember(6, IsRequired = true, Name = @"minEquity")]
        public long MinEquity { get; set; }
        [ProtoMember(7, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            get => __pbn__MoneyDigits.GetValueOrDefault();
            set => __pbn__MoneyDigits = value;
        }

        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        [ProtoMember(8, Name = @"timeWeightedRoi")]
        public long TimeWeightedRoi
        {
            get => __pbn__TimeWeightedRoi.GetValueOrDefault();
            set => __pbn__TimeWeightedRoi = value;
        }

        /// <summary>
        /// True once a value was set or read from the wire, even if that value is 0; false only
        /// after Reset or when the field was never set.
        /// </summary>
        public bool ShouldSerializeTimeWeightedRoi() => __pbn__TimeWeightedRoi != null;
        public void ResetTimeWeightedRoi() => __pbn__TimeWeightedRoi = null;

        public void Log(IProtoLogBuilder builder)
        {
            // Each optional field is passed to the builder together with whether it was set, and
            // Balance goes through SecureProperty while the other figures use Property.
            builder.SecureProperty(Balance, nameof(Balance))
                .Property(Equity, nameof(Equity))
                .Property(MaxEquity, nameof(MaxEquity))
                .Property(MinEquity, nameof(MinEquity))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .TimestampProperty(Timestamp, nameof(Timestamp))
                .Property(TimeWeightedRoi, ShouldSerializeTimeWeightedRoi(), nameof(TimeWeightedRoi))
                .TimestampProperty(ToTimestamp, nameof(ToTimestamp));
        }

        private uint? __pbn__MoneyDigits;
        private long? __pbn__TimeWeightedRoi;
    }
}
