/*
 * Represents one notification subscription as a protobuf message. It is keyed by a required id and
 * event type, with an optional account, timestamps, email flag and custom parameter string.
 * Event-specific details sit in two nested messages, which stay null unless assigned. The optional
 * scalars use nullable backing fields so that absent and default values stay distinct on the wire
 * and in Log.
 */
using System.ComponentModel;

using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHNotificationSubscription : global::ProtoBuf.IExtensible, ILoggableProtoObject
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"subscriptionId")]
        public long SubscriptionId { get; set; }

        /// <summary>
        /// Marked Obsolete, so any code that reads or writes RecipientId gets a compiler warning.
        /// It is still serialized as member 2 when set.
        /// </summary>
        private long? __pbn__RecipientId;
        [global::ProtoBuf.ProtoMember(2, Name = @"recipientId")]
        [System.Obsolete]
        public long RecipientId
        {
            get { return __pbn__RecipientId.GetValueOrDefault(); }
            set { __pbn__RecipientId = value; }
        }
        public bool ShouldSerializeRecipientId() => __pbn__RecipientId != null;
        public void ResetRecipientId() => __pbn__RecipientId = null;

        /// <summary>
        /// When unset, the getter returns 0 and field 3 is omitted. Assigning 0 makes
        /// ShouldSerializeCtidTraderAccountId() true and writes the zero explicitly.
        /// ResetCtidTraderAccountId returns the field to the omitted state.
        /// </summary>
        private long? __pbn__CtidTraderAccountId;
        [global::ProtoBuf.ProtoMember(3, Name = @"ctidTraderAccountId")]
        public long CtidTraderAccountId
        {
            get { return __pbn__CtidTraderAccountId.GetValueOrDefault(); }
            set { __pbn__CtidTraderAccountId = value; }
        }
        public bool ShouldSerializeCtidTraderAccountId() => __pbn__CtidTraderAccountId != null;
        public void ResetCtidTraderAccountId() => __pbn__CtidTraderAccountId = null;

        /// <summary>
        /// Defaults to NOTIFICATION_TAKE_PROFIT_ORDER_FILLED, which is written even if never
        /// assigned because member 4 is required.
        /// </summary>
        private ProtoCHNotificationType _EventType = ProtoCHNotificationType.NOTIFICATION_TAKE_PROFIT_ORDER_FILLED;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"eventType")]
        public ProtoCHNotificationType EventType
        {
            get { return _EventType; }
            set { _EventType = value; }
        }
        /// <summary>
        /// Null means field 5 is not written. A non-null instance is serialized as an embedded
        /// message that carries its own required fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"marginCallParams")]
        public ProtoCHNotificationMarginCallParams MarginCallParams { get; set; }

        /// <summary>
        /// Follows the same null-means-absent rule as MarginCallParams, for field 6. Nothing in
        /// this class stops both nested messages from being set at once.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name = @"priceAlertParams")]
        public ProtoCHNotificationPriceAlertParams PriceAlertParams { get; set; }

        private long? __pbn__UtcCreateTimestamp;
        [global::ProtoBuf.ProtoMember(7, Name = @"utcCreateTimestamp")]
        public long UtcCreateTimestamp
        {
            get { return __pbn__UtcCreateTimestamp.GetValueOrDefault(); }
            set { __pbn__UtcCreateTimestamp = value; }
        }
        public bool ShouldSerializeUtcCreateTimestamp() => __pbn__UtcCreateTimestamp != null;
        public void ResetUtcCreateTimestamp() => __pbn__UtcCreateTimestamp = null;

        /// <summary>
        /// Presence-tracked like the other optional scalars: when unset it reads false and is left
        /// out of field 8.
        /// </summary>
        private bool? __pbn__SendEmail;
        [global::ProtoBuf.ProtoMember(8, Name = @"sendEmail")]
        public bool SendEmail
        {
            get { return __pbn__SendEmail.GetValueOrDefault(); }
            set { __pbn__SendEmail = value; }
        }
        public bool ShouldSerializeSendEmail() => __pbn__SendEmail != null;
        public void ResetSendEmail() => __pbn__SendEmail = null;

        /// <summary>
        /// A plain string on the wire. Null reads back as "" and is omitted, while an explicit ""
        /// is written.
        /// </summary>
        private string __pbn__CustomUserParams;
        [global::ProtoBuf.ProtoMember(9, Name = @"customUserParams")]
        [global::System.ComponentModel.DefaultValue("")]
        public string CustomUserParams
        {
            get { return __pbn__CustomUserParams ?? ""; }
            set { __pbn__CustomUserParams = value; }
        }
        public bool ShouldSerializeCustomUserParams() => __pbn__CustomUserParams != null;
        public void ResetCustomUserParams() => __pbn__CustomUserParams = null;

        private long? __pbn__UtcLastUpdateTimestamp;
        [global::ProtoBuf.ProtoMember(10, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp
        {
            get { return __pbn__UtcLastUpdateTimestamp.GetValueOrDefault(); }
            set { __pbn__UtcLastUpdateTimestamp = value; }
        }
        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        /// <summary>
        /// Members are logged in name order. Each optional scalar passes its ShouldSerialize
        /// result, so the builder receives whether it was set, and the nested messages are passed
        /// as whole objects.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(CtidTraderAccountId, ShouldSerializeCtidTraderAccountId(), nameof(CtidTraderAccountId))
                .Property(CustomUserParams, ShouldSerializeCustomUserParams(), nameof(CustomUserParams))
                .Property(EventType, nameof(EventType))
                .Property(MarginCallParams, nameof(MarginCallParams))
                .Property(PriceAlertParams, nameof(PriceAlertParams))
                .Property(SendEmail, ShouldSerializeSendEmail(), nameof(SendEmail))
                .Property(SubscriptionId, nameof(SubscriptionId))
                .Property(UtcCreateTimestamp, ShouldSerializeUtcCreateTimestamp(), nameof(UtcCreateTimestamp))
                .Property(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp));
        }
    }
}
