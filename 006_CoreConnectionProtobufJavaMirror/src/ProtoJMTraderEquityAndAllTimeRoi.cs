/*
 * Protobuf message carrying a trader's login, plant id, all-time ROI, money digits and an optional
 * equity. Only Equity is optional: it is stored in a nullable field so that "not sent" differs
 * from zero. Log passes its presence flag to the builder, while the required fields go without
 * one.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMTraderEquityAndAllTimeRoi : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Null means equity was not received or was cleared with ResetEquity.
        /// </summary>
        private long? __pbn__Equity;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"traderLogin")]
        public long TraderLogin { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"plantId")]
        public string PlantId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"traderAllTimeTWRoi")]
        public long TraderAllTimeTWRoi { get; set; }

        [ProtoMember(4, IsRequired = false, Name = @"equity")]
        public long Equity
        {
            // Reads 0 when unset; ShouldSerializeEquity shows whether a real value is present.
            get => __pbn__Equity ?? default(long);
            set => __pbn__Equity = value;
        }

        public bool ShouldSerializeEquity() => __pbn__Equity != null;
        public void ResetEquity() => __pbn__Equity = null;

        /// <summary>
        /// Required unsigned field, written under number 5 even though it appears after the
        /// optional Equity in this class.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"moneyDigits")]
        public uint MoneyDigits { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(Equity, ShouldSerializeEquity(), "Equity")
                .Property(MoneyDigits, "MoneyDigits")
                .Property(PlantId, "PlantId")
                .Property(TraderAllTimeTWRoi, "TraderAllTimeTWRoi")
                .Property(TraderLogin, "TraderLogin");
        }
    }
}
