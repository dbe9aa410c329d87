/*
 * Defines the protobuf-net wire contract for a deposit or withdrawal record: an identifier, a
 * type, a delta, the resulting balance and the time of the change are always present, and balance
 * version, equity bounds, a note and money digits are optional. Each optional field keeps a
 * nullable backing field, so the serializer's ShouldSerialize/Reset pattern and the Log method can
 * tell "not set" apart from a zero value. Log hands every field, with its presence flag where it
 * has one, to an IProtoLogBuilder in a single fluent chain.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHDepositWithdraw : global::ProtoBuf.IExtensible , global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IProtoMoneyDigits
    {
        /// <summary>
        /// Holds any fields read from the wire that this contract has no member for, so
        /// protobuf-net can write them back out when the object is serialized again; it stays null
        /// until protobuf-net requests it with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Fields 1 to 5 are marked IsRequired, so protobuf-net writes them even when they hold 0.
        /// TwosComplement is the plain varint encoding, so a negative Delta such as -500 takes 10
        /// bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"depositWithdrawId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long DepositWithdrawId { get; set; }

        /// <summary>
        /// A new instance starts as DEPOSIT, and because the field is required that value is
        /// written unless the caller changes it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ProtoCHDepositWithdrawType Type { get; set; } = ProtoCHDepositWithdrawType.DEPOSIT;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"delta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long Delta { get; set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"balance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long Balance { get; set; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"changeBalanceTimestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long ChangeBalanceTimestamp { get; set; }

        /// <summary>
        /// The getter turns an unset value into 0, so reading BalanceVersion alone cannot show
        /// whether it was received. For example, if the field is never assigned, BalanceVersion
        /// reads 0, ShouldSerializeBalanceVersion returns false, and protobuf-net leaves field 6
        /// out. Assigning 0 makes the method return true, so 0 is written. ResetBalanceVersion
        /// restores the unset state. The equity and money-digits fields below follow the same
        /// pattern.
        /// </summary>
        private long? __pbn__BalanceVersion;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"balanceVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long BalanceVersion
        { 
            get { return __pbn__BalanceVersion ?? default(long); }
            set { __pbn__BalanceVersion = value; }
        }
        public bool ShouldSerializeBalanceVersion() => __pbn__BalanceVersion != null;
        public void ResetBalanceVersion() => __pbn__BalanceVersion = null;

        private long? __pbn__Equity;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"equity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long Equity
        { 
            get { return __pbn__Equity ?? default(long); }
            set { __pbn__Equity = value; }
        }
        public bool ShouldSerializeEquity() => __pbn__Equity != null;
        public void ResetEquity() => __pbn__Equity = null;

        private long? __pbn__MinEquity;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"minEquity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long MinEquity
        { 
            get { return __pbn__MinEquity ?? default(long); }
            set { __pbn__MinEquity = value; }
        }
        public bool ShouldSerializeMinEquity() => __pbn__MinEquity != null;
        public void ResetMinEquity() => __pbn__MinEquity = null;

        private long? __pbn__MaxEquity;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"maxEquity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long MaxEquity
        { 
            get { return __pbn__MaxEquity ?? default(long); }
            set { __pbn__MaxEquity = value; }
        }
        public bool ShouldSerializeMaxEquity() => __pbn__MaxEquity != null;
        public void ResetMaxEquity() => __pbn__MaxEquity = null;

        private string __pbn__ExternalNote;
        /// <summary>
        /// Reading gives "" when the note is unset, but only a null backing field counts as absent.
        /// Assigning "" makes ShouldSerializeExternalNote return true, while assigning null or
        /// calling ResetExternalNote clears it.
        /// </summary>
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"externalNote", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ExternalNote
        {
            get => __pbn__ExternalNote ?? "";
            set => __pbn__ExternalNote = value;
        }
        public bool ShouldSerializeExternalNote() => __pbn__ExternalNote != null;
        public void ResetExternalNote() => __pbn__ExternalNote = null;

        private uint? __pbn__MoneyDigits;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"moneyDigits", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint MoneyDigits
        {
            get { return __pbn__MoneyDigits ?? default(uint); }
            set { __pbn__MoneyDigits = value; }
        }

        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        /// <summary>
        /// Required fields go in without a flag and optional ones with their ShouldSerialize
        /// result, so the builder also gets presence for fields that read as 0 or "".
        /// ChangeBalanceTimestamp goes through TimestampProperty instead of Property.
        /// </summary>
        public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(Balance, "Balance")
                .Property(BalanceVersion, ShouldSerializeBalanceVersion(), "BalanceVersion")
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), "MoneyDigits")
                .TimestampProperty(ChangeBalanceTimestamp, "ChangeBalanceTimestamp")
                .Property(Delta, "Delta")
                .Property(DepositWithdrawId, "DepositWithdrawId")
                .Property(Equity, ShouldSerializeEquity(), "Equity")
                .Property(ExternalNote, ShouldSerializeExternalNote(), "ExternalNote")
                .Property(MaxEquity, ShouldSerializeMaxEquity(), "MaxEquity")
                .Property(MinEquity, ShouldSerializeMinEquity(), "MinEquity")
                .Property(Type, "Type")
            ;
        }
    }
}
