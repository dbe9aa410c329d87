/*
 * Carries one balance change record for a trader through protobuf-net serialization: the operation
 * type, the new balance, its delta and the change time, plus optional equity figures, notes, a
 * source, an external id and money digits. Six required fields are always written. The ten
 * optional ones keep null in their nullable backing fields to mean absent; protobuf-net calls the
 * ShouldSerialize methods to skip absent fields and the Reset methods to clear them. Log passes
 * every field to a log builder, and GetCreationStamp turns the change timestamp into a DateTime
 * for IStampable.
 */
#region

using System;
using System.ComponentModel;
using Core.Connection;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Time;
using ProtoBuf;

#endregion

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoDepositWithdraw : IExtensible, IStampable<DateTime>, ILoggableProtoObject, IProtoMoneyDigits
    {
        /// <summary>
        /// Stores fields this contract does not know when a message is read, so they can be written
        /// back out; it stays null until protobuf-net asks with createIfMissing set.
        /// </summary>
        private IExtension __pbn__extensionData;

        /// <summary>
        /// Null keeps Comment unset while its getter still yields "", so only
        /// ShouldSerializeComment separates unset from an explicit empty string.
        /// </summary>
        private string __pbn__Comment;

        private string __pbn__ExternalNote;

        /// <summary>
        /// Null means no balance version was sent; reading BalanceVersion then gives 0, which only
        /// ShouldSerializeBalanceVersion separates from a real 0.
        /// </summary>
        private long? __pbn__BalanceVersion;

        /// <summary>
        /// Equity, MinEquity, MaxEquity and NonWithdrawableBonus follow the same scheme: null is
        /// absent and reads as 0.
        /// </summary>
        private long? __pbn__Equity;

        private long? __pbn__MinEquity;

        private long? __pbn__MaxEquity;

        private long? __pbn__NonWithdrawableBonus;

        /// <summary>
        /// Source and ExternalId follow the string scheme: null is absent, reads as "" and is not
        /// written.
        /// </summary>
        private string __pbn__Source;

        private string __pbn__ExternalId;

        private uint? __pbn__MoneyDigits;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// Tags 1 to 6 are required and always written, even at their default values.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "operationType")]
        public ProtoChangeBalanceType OperationType { get; set; }

        [ProtoMember(2, IsRequired = true, Name = "balanceHistoryId")]
        public long BalanceHistoryId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = "traderId")]
        public long TraderId { get; set; }

        [ProtoMember(4, IsRequired = true, Name = "balance")]
        public long Balance { get; set; }

        [ProtoMember(5, IsRequired = true, Name = "delta")]
        public long Delta { get; set; }

        [ProtoMember(6, IsRequired = true, Name = "changeBalanceTimestamp")]
        public long ChangeBalanceTimestamp { get; set; }

        /// <summary>
        /// Tags 7 to 16 are all optional and each has its own ShouldSerialize and Reset pair.
        /// </summary>
        [ProtoMember(7, Name = "comment")]
        [DefaultValue("")]
        public string Comment
        {
            get { return __pbn__Comment ?? ""; }
            set { __pbn__Comment = value; }
        }

        /// <summary>
        /// Returns true for an explicitly set "", so an empty comment is still written; false only
        /// after Reset or on a fresh object.
        /// </summary>
        public bool ShouldSerializeComment()
        {
            return __pbn__Comment != null;
        }

        public void ResetComment()
        {
            __pbn__Comment = null;
        }

        [ProtoMember(8, Name = "externalNote")]
        [DefaultValue("")]
        public string ExternalNote
        {
            get { return __pbn__ExternalNote ?? ""; }
            set { __pbn__ExternalNote = value; }
        }

        public bool ShouldSerializeExternalNote()
        {
            return __pbn__ExternalNote != null;
        }

        public void ResetExternalNote()
        {
            __pbn__ExternalNote = null;
        }

        /// <summary>
        /// Example: a new object reads BalanceVersion as 0 and omits tag 9; setting it to 0 makes
        /// ShouldSerializeBalanceVersion true and 0 is written; ResetBalanceVersion makes it absent
        /// again.
        /// </summary>
        [ProtoMember(9, Name = "balanceVersion")]
        public long BalanceVersion
        {
            get { return __pbn__BalanceVersion ?? default(long); }
            set { __pbn__BalanceVersion = value; }
        }

        public bool ShouldSerializeBalanceVersion()
        {
            return __pbn__BalanceVersion != null;
        }

        public void ResetBalanceVersion()
        {
            __pbn__BalanceVersion = null;
        }

        [ProtoMember(10, Name = "equity")]
        public long Equity
        {
            get { return __pbn__Equity ?? default(long); }
            set { __pbn__Equity = value; }
        }

        public bool ShouldSerializeEquity()
        {
            return __pbn__Equity != null;
        }

        public void ResetEquity()
        {
            __pbn__Equity = null;
        }

        [ProtoMember(11, Name = "minEquity")]
        public long MinEquity
        {
            get { return __pbn__MinEquity ?? default(long); }
            set { __pbn__MinEquity = value; }
        }

        public bool ShouldSerializeMinEquity()
        {
            return __pbn__MinEquity != null;
        }

        public void ResetMinEquity()
        {
            __pbn__MinEquity = null;
        }

        [ProtoMember(12, Name = "maxEquity")]
        public long MaxEquity
        {
            get { return __pbn__MaxEquity ?? default(long); }
            set { __pbn__MaxEquity = value; }
        }

        public bool ShouldSerializeMaxEquity()
        {
            return __pbn__MaxEquity != null;
        }

        public void ResetMaxEquity()
        {
            __pbn__MaxEquity = null;
        }

        [ProtoMember(13, Name = "nonWithdrawableBonus")]
        public long NonWithdrawableBonus
        {
            get { return __pbn__NonWithdrawableBonus ?? default(long); }
            set { __pbn__NonWithdrawableBonus = value; }
        }

        public bool ShouldSerializeNonWithdrawableBonus()
        {
            return __pbn__NonWithdrawableBonus != null;
        }

        public void ResetNonWithdrawableBonus()
        {
            __pbn__NonWithdrawableBonus = null;
        }

        /// <summary>
        /// Like Comment, an unset Source reads as "" and tag 14 is skipped; assigning "" makes it
        /// present.
        /// </summary>
        [ProtoMember(14, Name = "source")]
        [DefaultValue("")]
        public string Source
        {
            get { return __pbn__Source ?? ""; }
            set { __pbn__Source = value; }
        }

        public bool ShouldSerializeSource()
        {
            return __pbn__Source != null;
        }

        public void ResetSource()
        {
            __pbn__Source = null;
        }

        [ProtoMember(15, Name = "externalId")]
        [DefaultValue("")]
        public string ExternalId
        {
            get { return __pbn__ExternalId ?? ""; }
            set { __pbn__ExternalId = value; }
        }

        public bool ShouldSerializeExternalId()
        {
            return __pbn__ExternalId != null;
        }

        public void ResetExternalId()
        {
            __pbn__ExternalId = null;
        }

        /// <summary>
        /// Unset reads as 0 and is not written; any assignment, 0 included, sends tag 16 and makes
        /// ShouldSerializeMoneyDigits true.
        /// </summary>
        [ProtoMember(16, Name = "moneyDigits")]
        public uint MoneyDigits
        {
            get { return __pbn__MoneyDigits ?? default(uint); }
            set { __pbn__MoneyDigits = value; }
        }

        public bool ShouldSerializeMoneyDigits()
        {
            return __pbn__MoneyDigits != null;
        }

        public void ResetMoneyDigits()
        {
            __pbn__MoneyDigits = null;
        }

        /// <summary>
        /// Fields go to the builder in name order with MoneyDigits last. Each optional field
        /// carries its ShouldSerialize flag, so an unset value can be told from an explicit
        /// default. ChangeBalanceTimestamp is logged with plain Property as the raw long.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(Balance, "Balance")
                .Property(BalanceHistoryId, "BalanceHistoryId")
                .Property(BalanceVersion, ShouldSerializeBalanceVersion(), "BalanceVersion")
                .Property(ChangeBalanceTimestamp, "ChangeBalanceTimestamp")
                .Property(Comment, ShouldSerializeComment(), "Comment")
                .Property(Delta, "Delta")
                .Property(Equity, ShouldSerializeEquity(), "Equity")
                .Property(ExternalId, ShouldSerializeExternalId(), "ExternalId")
                .Property(ExternalNote, ShouldSerializeExternalNote(), "ExternalNote")
                .Property(MaxEquity, ShouldSerializeMaxEquity(), "MaxEquity")
                .Property(MinEquity, ShouldSerializeMinEquity(), "MinEquity")
                .Property(NonWithdrawableBonus, ShouldSerializeNonWithdrawableBonus(), "NonWithdrawableBonus")
                .Property(OperationType, "OperationType")
                .Property(Source, ShouldSerializeSource(), "Source")
                .Property(TraderId, "TraderId")
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), "MoneyDigits");
        }

        /// <summary>
        /// Passes ChangeBalanceTimestamp unchanged to UnixTimeFormatHelper's milliseconds
        /// conversion; the resulting DateTime is this record's IStampable stamp.
        /// </summary>
        public DateTime GetCreationStamp()
        {
            return UnixTimeFormatHelper.GetDateTimeFromMilliseconds(ChangeBalanceTimestamp);
        }
    }
}
