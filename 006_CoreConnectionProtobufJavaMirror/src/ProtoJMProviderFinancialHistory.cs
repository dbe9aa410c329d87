/*
 * Protobuf-net message for one entry of a strategy provider's financial history: a timestamp,
 * balance and equity figures, and two optional fields. Six fields are required and always written,
 * including the Obsolete ToTimestamp, which is still serialized and logged. MoneyDigits and
 * TimeWeightedRoi use nullable backing fields. Protobuf-net consults their ShouldSerialize methods
 * before writing them, and their Reset methods clear them. Log passes each optional field's
 * presence flag along with its value.
 */
using System;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMProviderFinancialHistory : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"timestamp")]
        public long Timestamp { get; set; }
        /// <summary>
        /// Obsolete only affects the compiler; the member keeps tag 2 and IsRequired, so it is
        /// still written and expected on the wire.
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
            // GetValueOrDefault yields 0 when the field was never set or read.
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

        public bool ShouldSerializeTimeWeightedRoi() => __pbn__TimeWeightedRoi != null;
        public void ResetTimeWeightedRoi() => __pbn__TimeWeightedRoi = null;

        public void Log(IProtoLogBuilder builder)
        {
            // Balance is the only value here that goes through SecureProperty; the other figures
            // use Property or TimestampProperty.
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
