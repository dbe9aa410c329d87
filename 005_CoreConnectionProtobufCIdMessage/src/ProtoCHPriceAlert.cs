/*
 * Models a stored price alert as a protobuf message. Identity, symbol, timestamp, message and
 * show-alert values are optional, while the condition, quote type and price are required. Field
 * numbers do not follow declaration order: symbolId is member 10 and is declared just after the
 * obsolete symbolName at 3. Each optional scalar keeps null for absent, exposes a default through
 * its getter, and pairs with ShouldSerialize/Reset methods that both the serializer and Log use.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHPriceAlert : global::ProtoBuf.IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// An unset UserId reads 0 and is left out of field 1. ShouldSerializeUserId() is what
        /// separates that case from an alert for user 0.
        /// </summary>
        private long? __pbn__UserId;
        [global::ProtoBuf.ProtoMember(1, Name = @"userId")]
        public long UserId
        {
            get { return __pbn__UserId.GetValueOrDefault(); }
            set { __pbn__UserId = value; }
        }
        public bool ShouldSerializeUserId() => __pbn__UserId != null;
        public void ResetUserId() => __pbn__UserId = null;

        /// <summary>
        /// The same presence rule applies to the alert's own Id at field 2, so a new alert with no
        /// Id serializes without one.
        /// </summary>
        private long? __pbn__Id;
        [global::ProtoBuf.ProtoMember(2, Name = @"id")]
        public long Id
        {
            get { return __pbn__Id.GetValueOrDefault(); }
            set { __pbn__Id = value; }
        }
        public bool ShouldSerializeId() => __pbn__Id != null;
        public void ResetId() => __pbn__Id = null;

        /// <summary>
        /// Obsolete, so using it raises a compiler warning. Null reads as "" and is skipped, but
        /// any assigned string, even an empty one, is written as field 3.
        /// </summary>
        private string __pbn__SymbolName;
        [global::ProtoBuf.ProtoMember(3, Name = @"symbolName")]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Obsolete]
        public string SymbolName
        {
            get { return __pbn__SymbolName ?? ""; }
            set { __pbn__SymbolName = value; }
        }
        public bool ShouldSerializeSymbolName() => __pbn__SymbolName != null;
        public void ResetSymbolName() => __pbn__SymbolName = null;
        
        /// <summary>
        /// Member 10, not 4: protobuf identifies fields by number, so declaration position does not
        /// affect the wire layout. Changing the number would stop data written with 10 from being
        /// read into this property.
        /// </summary>
        private long? __pbn__SymbolId;
        [global::ProtoBuf.ProtoMember(10, Name = @"symbolId")]
        public long SymbolId
        {
            get { return __pbn__SymbolId.GetValueOrDefault(); }
            set { __pbn__SymbolId = value; }
        }
        public bool ShouldSerializeSymbolId() => __pbn__SymbolId != null;
        public void ResetSymbolId() => __pbn__SymbolId = null;

        /// <summary>
        /// These initial values make required members 4 and 5 carry BID and
        /// PRICE_CONDITION_GREATER_OR_EQUAL when never assigned.
        /// </summary>
        private ProtoQuoteType _QuoteType = ProtoQuoteType.BID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"quoteType")]
        public ProtoQuoteType QuoteType
        {
            get { return _QuoteType; }
            set { _QuoteType = value; }
        }

        private ProtoCHPriceAlertConditionType _Condition = ProtoCHPriceAlertConditionType.PRICE_CONDITION_GREATER_OR_EQUAL;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"condition")]
        public ProtoCHPriceAlertConditionType Condition
        {
            get { return _Condition; }
            set { _Condition = value; }
        }

        /// <summary>
        /// A required double, so a price of 0 is still written rather than omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"price")]
        public double Price { get; set; }

        private string __pbn__AlertMessage;
        [global::ProtoBuf.ProtoMember(7, Name = @"alertMessage")]
        [global::System.ComponentModel.DefaultValue("")]
        public string AlertMessage
        {
            get { return __pbn__AlertMessage ?? ""; }
            set { __pbn__AlertMessage = value; }
        }
        public bool ShouldSerializeAlertMessage() => __pbn__AlertMessage != null;
        public void ResetAlertMessage() => __pbn__AlertMessage = null;

        private long? __pbn__UtcLastUpdateTimestamp;
        [global::ProtoBuf.ProtoMember(8, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp
        {
            get { return __pbn__UtcLastUpdateTimestamp.GetValueOrDefault(); }
            set { __pbn__UtcLastUpdateTimestamp = value; }
        }
        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;

        /// <summary>
        /// When unset it reads false and field 9 is omitted. Setting false explicitly makes
        /// ShouldSerializeShowAlert() true.
        /// </summary>
        private bool? __pbn__ShowAlert;
        [global::ProtoBuf.ProtoMember(9, Name = @"showAlert")]
        public bool ShowAlert
        {
            get { return __pbn__ShowAlert.GetValueOrDefault(); }
            set { __pbn__ShowAlert = value; }
        }
        public bool ShouldSerializeShowAlert() => __pbn__ShowAlert != null;
        public void ResetShowAlert() => __pbn__ShowAlert = null;

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Members are logged in name order. Most optional members pass their ShouldSerialize
        /// result, so the builder receives whether each was set.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(AlertMessage, ShouldSerializeAlertMessage(), nameof(AlertMessage))
                .Property(Condition, nameof(Condition))
                .Property(Id, ShouldSerializeId(), nameof(Id))
                .Property(Price, nameof(Price))
                .Property(QuoteType, nameof(QuoteType))
                .Property(ShowAlert, ShouldSerializeShowAlert(), nameof(ShowAlert))
                .Property(SymbolName, nameof(SymbolName))
                .Property(UserId, ShouldSerializeUserId(), nameof(UserId))
                .Property(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp));
        }
    }
}
