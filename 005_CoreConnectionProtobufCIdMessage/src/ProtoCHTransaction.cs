/*
 * Defines a protobuf-net message for a transaction on a trader account, made up of a type, a
 * method, an amount with its currency, and an optional promo code and status. The five required
 * fields are written on every serialization. The two optional ones are written only when assigned,
 * which is tracked through nullable backing fields and their ShouldSerialize methods. Log reports
 * each property to an IProtoLogBuilder, passing each optional one together with its set flag.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHTransaction : global::ProtoBuf.IExtensible , Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        /// <summary>
        /// Keeps unknown wire fields so they survive a read-then-write; it is created lazily
        /// through GetExtensionObject.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ctidTraderAccountId")]
        public long CtidTraderAccountId { get; set; }

        /// <summary>
        /// A new instance starts as TRANSACTION_DEPOSIT, and because the field is required, that
        /// value is written even if the caller never assigns Type; Method likewise starts at
        /// NOT_DEFINED and is always written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"type")]
        public ProtoCHTransactionType Type { get; set; } = ProtoCHTransactionType.TRANSACTION_DEPOSIT;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"method")]
        public ProtoCHTransactionMethod Method { get; set; } = ProtoCHTransactionMethod.NOT_DEFINED;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"amount")]
        public long Amount { get; set; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"currency")]
        public string Currency { get; set; }

        /// <summary>
        /// Null means no promo code: the getter returns an empty string and field 6 is skipped,
        /// whereas an explicitly assigned "" is written.
        /// </summary>
        private string __pbn__PromoCode;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"promoCode")]
        [global::System.ComponentModel.DefaultValue("")]
        public string PromoCode
        {
            get { return __pbn__PromoCode ?? ""; }
            set { __pbn__PromoCode = value; }
        }
        /// <summary>Gets a value indicating whether the 'promoCode' field is set</summary>
        public bool ShouldSerializePromoCode() => __pbn__PromoCode != null;
        /// <summary>Resets the 'promoCode' field to a default value</summary>
        public void ResetPromoCode() => __pbn__PromoCode = default;

        /// <summary>
        /// Kept nullable so that an unassigned status can be told apart from an explicit one.
        /// Example: on a new instance Status reads SUBMITTED, but ShouldSerializeStatus is false
        /// and field 7 is omitted. After Status = SUBMITTED the backing field is non-null, so field
        /// 7 is written with that same value, and ResetStatus returns to the first case.
        /// </summary>
        private Core.Connection.Protobuf.CId.Messages.ProtoCHTransactionStatus? __pbn__Status;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"status")]
        [global::System.ComponentModel.DefaultValue(ProtoCHTransactionStatus.SUBMITTED)]
        public ProtoCHTransactionStatus Status
        {
            get { return __pbn__Status ?? ProtoCHTransactionStatus.SUBMITTED; }
            set { __pbn__Status = value; }
        }
        /// <summary>Gets a value indicating whether the 'status' field is set</summary>
        public bool ShouldSerializeStatus() => __pbn__Status != null;
        /// <summary>Resets the 'status' field to a default value</summary>
        public void ResetStatus() => __pbn__Status = default;

        /// <summary>
        /// Properties are chained in alphabetical order of name. PromoCode and Status carry their
        /// ShouldSerialize flags, so a defaulted status is logged together with false.
        /// </summary>
        public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            builder
            .Property(Amount, nameof(Amount))
            .Property(CtidTraderAccountId, nameof(CtidTraderAccountId))
            .Property(Currency, nameof(Currency))
            .Property(Method, nameof(Method))
            .Property(PromoCode, ShouldSerializePromoCode(), nameof(PromoCode))
            .Property(Status, ShouldSerializeStatus(), nameof(Status))
            .Property(Type, nameof(Type));
        }
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
