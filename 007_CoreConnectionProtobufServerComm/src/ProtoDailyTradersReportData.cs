/*
 * Carries one trader's row of a daily report as a protobuf-net message. It holds a required trader
 * login and several optional members: balance, equity, margin, free margin, gross and net
 * unrealized PnL for book A and book B, a deposit asset name and MoneyDigits. Each optional member
 * pairs a public property with a private nullable backing field, which lets the message tell a
 * field that was never set from one set to zero. The ShouldSerialize and Reset methods read and
 * clear those nullable fields. Log reports each value together with its presence flag.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoDailyTradersReportData : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        /// <summary>
        /// Holds the unknown fields met during deserialization, so that re-serializing the message
        /// keeps them. It is created lazily through Extensible.GetExtensionObject when protobuf-net
        /// asks for it.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        /// <summary>
        /// Tag 1 is required, so protobuf-net always writes TraderLogin, even when it is 0. It has
        /// no presence flag, and Log passes none for it.
        /// </summary>
        [ProtoMember(1, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(2, Name = @"balance")]
        public long Balance
        {
            // Reads 0 while the field is unset, so this getter cannot tell unset from zero. For
            // example, a fresh object reads Balance 0 and ShouldSerializeBalance returns false.
            // After Balance = 0 it still reads 0, but ShouldSerializeBalance returns true and tag
            // 2 is written.
            get => __pbn__Balance ?? default;
            set => __pbn__Balance = value;
        }
        /// <summary>
        /// protobuf-net finds this method by naming convention and calls it to decide whether to
        /// write tag 2. The same ShouldSerialize and Reset pair repeats for each optional member
        /// below.
        /// </summary>
        public bool ShouldSerializeBalance() => __pbn__Balance != null;
        /// <summary>
        /// Returns Balance to unset, so it is left out of the next serialization and Log receives
        /// false as its presence flag.
        /// </summary>
        public void ResetBalance() => __pbn__Balance = null;

        [ProtoMember(3, Name = @"grossUnrealizedPnLForBookA")]
        public long GrossUnrealizedPnLForBookA
        {
            get => __pbn__GrossUnrealizedPnLForBookA ?? default;
            set => __pbn__GrossUnrealizedPnLForBookA = value;
        }
        public bool ShouldSerializeGrossUnrealizedPnLForBookA() => __pbn__GrossUnrealizedPnLForBookA != null;
        public void ResetGrossUnrealizedPnLForBookA() => __pbn__GrossUnrealizedPnLForBookA = null;

        [ProtoMember(4, Name = @"netUnrealizedPnLForBookA")]
        public long NetUnrealizedPnLForBookA
        {
            get => __pbn__NetUnrealizedPnLForBookA ?? default;
            set => __pbn__NetUnrealizedPnLForBookA = value;
        }
        public bool ShouldSerializeNetUnrealizedPnLForBookA() => __pbn__NetUnrealizedPnLForBookA != null;
        public void ResetNetUnrealizedPnLForBookA() => __pbn__NetUnrealizedPnLForBookA = null;

        [ProtoMember(5, Name = @"grossUnrealizedPnLForBookB")]
        public long GrossUnrealizedPnLForBookB
        {
            get => __pbn__GrossUnrealizedPnLForBookB ?? default;
            set => __pbn__GrossUnrealizedPnLForBookB = value;
        }
        public bool ShouldSerializeGrossUnrealizedPnLForBookB() => __pbn__GrossUnrealizedPnLForBookB != null;
        public void ResetGrossUnrealizedPnLForBookB() => __pbn__GrossUnrealizedPnLForBookB = null;

        [ProtoMember(6, Name = @"netUnrealizedPnLForBookB")]
        public long NetUnrealizedPnLForBookB
        {
            get => __pbn__NetUnrealizedPnLForBookB ?? default;
            set => __pbn__NetUnrealizedPnLForBookB = value;
        }
        public bool ShouldSerializeNetUnrealizedPnLForBookB() => __pbn__NetUnrealizedPnLForBookB != null;
        public void ResetNetUnrealizedPnLForBookB() => __pbn__NetUnrealizedPnLForBookB = null;

        [ProtoMember(7, Name = @"equity")]
        public long Equity
        {
            get => __pbn__Equity ?? default;
            set => __pbn__Equity = value;
        }
        public bool ShouldSerializeEquity() => __pbn__Equity != null;
        public void ResetEquity() => __pbn__Equity = null;

        [ProtoMember(8, Name = @"margin")]
        public long Margin
        {
            get => __pbn__Margin ?? default;
            set => __pbn__Margin = value;
        }
        public bool ShouldSerializeMargin() => __pbn__Margin != null;
        public void ResetMargin() => __pbn__Margin = null;

        [ProtoMember(9, Name = @"freeMargin")]
        public long FreeMargin
        {
            get => __pbn__FreeMargin ?? default;
            set => __pbn__FreeMargin = value;
        }
        public bool ShouldSerializeFreeMargin() => __pbn__FreeMargin != null;
        public void ResetFreeMargin() => __pbn__FreeMargin = null;

        [ProtoMember(10, Name = @"depositAssetName")]
        [DefaultValue("")]
        public string DepositAssetName
        {
            // An unset name reads as an empty string rather than null, matching the DefaultValue
            // attribute. Presence comes from ShouldSerializeDepositAssetName, which tests the
            // backing field for null, not this getter.
            get => __pbn__DepositAssetName ?? "";
            // Assigning null clears presence just as ResetDepositAssetName does.
            set => __pbn__DepositAssetName = value;
        }
        public bool ShouldSerializeDepositAssetName() => __pbn__DepositAssetName != null;
        public void ResetDepositAssetName() => __pbn__DepositAssetName = null;

        /// <summary>
        /// These are the backing fields for the optional members above. Null means the member was
        /// never set or was reset, and that is what each ShouldSerialize method tests.
        /// </summary>
        private long? __pbn__Balance;

        private long? __pbn__GrossUnrealizedPnLForBookA;

        private long? __pbn__NetUnrealizedPnLForBookA;

        private long? __pbn__GrossUnrealizedPnLForBookB;

        private long? __pbn__NetUnrealizedPnLForBookB;

        private long? __pbn__Equity;

        private long? __pbn__Margin;

        private long? __pbn__FreeMargin;

        private string __pbn__DepositAssetName;

        /// <summary>
        /// Tag 11 follows the same nullable pattern, and MoneyDigits is also exposed through
        /// IProtoMoneyDigits.
        /// </summary>
        [ProtoMember(11, Name = @"moneyDigits")]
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
            // Members are logged in alphabetical order of name. Balance goes through
            // SecureProperty, while every other member uses Property. TraderLogin, being required,
            // is logged without a presence flag.
            builder.SecureProperty(Balance, this.ShouldSerializeBalance(), nameof(Balance))
                .Property(DepositAssetName, this.ShouldSerializeDepositAssetName(), nameof(DepositAssetName))
                .Property(Equity, this.ShouldSerializeEquity(), nameof(Equity))
                .Property(FreeMargin, this.ShouldSerializeFreeMargin(), nameof(FreeMargin))
                .Property(GrossUnrealizedPnLForBookA, this.ShouldSerializeGrossUnrealizedPnLForBookA(), nameof(GrossUnrealizedPnLForBookA))
                .Property(GrossUnrealizedPnLForBookB, this.ShouldSerializeGrossUnrealizedPnLForBookB(), nameof(GrossUnrealizedPnLForBookB))
                .Property(Margin, this.ShouldSerializeMargin(), nameof(Margin))
                .Property(MoneyDigits, this.ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .Property(NetUnrealizedPnLForBookA, this.ShouldSerializeNetUnrealizedPnLForBookA(), nameof(NetUnrealizedPnLForBookA))
                .Property(NetUnrealizedPnLForBookB, this.ShouldSerializeNetUnrealizedPnLForBookB(), nameof(NetUnrealizedPnLForBookB))
                .Property(TraderLogin, nameof(TraderLogin));
        }
    }
}
