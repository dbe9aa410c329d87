/*
 * Holds a margin call record as a protobuf message. The userId and the last-update timestamp are
 * optional and tracked by nullable backing fields, while the notification type and threshold are
 * required. The ShouldSerialize/Reset pairs let the serializer and Log tell an unset field from
 * one set to zero. Log reports each member and passes the presence flag for the two optional ones.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHMarginCall : global::ProtoBuf.IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Null means field 1 was never set or read, and the getter then reports 0. For example, a
        /// fresh instance has UserId == 0 but ShouldSerializeUserId() is false, so nothing is
        /// written.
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
        /// Initialized so that a new instance that never sets NotificationType still writes this
        /// value, since member 2 is required.
        /// </summary>
        private ProtoCHNotificationType _NotificationType = ProtoCHNotificationType.NOTIFICATION_TAKE_PROFIT_ORDER_FILLED;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"notificationType")]
        public ProtoCHNotificationType NotificationType
        {
            get { return _NotificationType; }
            set { _NotificationType = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"marginLevelThreshold")]
        public double MarginLevelThreshold { get; set; }

        private long? __pbn__UtcLastUpdateTimestamp;
        [global::ProtoBuf.ProtoMember(4, Name = @"utcLastUpdateTimestamp")]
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

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(MarginLevelThreshold, nameof(MarginLevelThreshold))
                .Property(NotificationType, nameof(NotificationType))
                .Property(UserId, ShouldSerializeUserId(), nameof(UserId))
                .Property(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp));
        }
    }
}
