/*
 * Defines a protobuf-net response message with a required equity value, an optional balance and an
 * optional digit count. The optional values keep their presence in nullable fields, exposed
 * through ShouldSerialize/Reset pairs. Log reports all three values and passes presence flags only
 * for the optional ones.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoGetAccountEquityRes : IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Nullable so that a balance of 0 that was actually set is written, while an unset balance
        /// is omitted.
        /// </summary>
        private long? __pbn__Balance;
        private uint? __pbn__MoneyDigits;

        #region IExtensible Implementation

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #endregion

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GET_ACCOUNT_EQUITY_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_ACCOUNT_EQUITY_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCSPayloadType?);

        /// <summary>
        /// Required, so it is written even when 0. It has no presence tracking, so unset and 0 look
        /// the same.
        /// </summary>
        [ProtoMember(2, Name = "equity", IsRequired = true)]
        public long Equity { get; set; }

        [ProtoMember(3, Name = "balance")]
        public long Balance
        {
            // An unset balance reads as 0. Use ShouldSerializeBalance to learn whether it was
            // assigned.
            get => __pbn__Balance ?? default(long);
            set => __pbn__Balance = value;
        }

        public bool ShouldSerializeBalance() => __pbn__Balance != null;

        public void ResetBalance() => __pbn__Balance = default(long?);

        [ProtoMember(4, Name = "moneyDigits")]
        public uint MoneyDigits
        {
            get => __pbn__MoneyDigits ?? default(uint);
            set => __pbn__MoneyDigits = value;
        }

        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;

        /// <summary>
        /// After a reset, MoneyDigits reads 0 and field 4 is no longer written.
        /// </summary>
        public void ResetMoneyDigits() => __pbn__MoneyDigits = default(uint?);

        uint IHasPayloadType.PayloadType
        {
            get => checked((uint)PayloadType);
        }

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Equity is logged without a flag, while Balance and MoneyDigits each pass their
            // ShouldSerialize result.
            protoLogger
                .Property(Equity)
                .Property(Balance, ShouldSerializeBalance())
                .Property(MoneyDigits, ShouldSerializeMoneyDigits());
        }
    }
}
