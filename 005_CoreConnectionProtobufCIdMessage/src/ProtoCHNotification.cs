/*
 * Models a notification message for protobuf-net with a required type and e-mail flag and three
 * optional fields: user id, last-update timestamp and push flag. Each optional field has a
 * nullable backing value, so "never set" stays distinct from "set to 0 or false", both on the wire
 * and in Log.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHNotification : ILoggableProtoObject, IExtensible
    {
        private IExtension _extensionData;
        private long? _userId;
        private long? _utcLastUpdateTimestamp;
        private bool? _sendPush;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        #region Properties

        [ProtoMember(1, Name = "userId")]
        public long UserId
        {
            get => _userId.GetValueOrDefault();
            set => _userId = value;
        }

        /// <summary>
        /// protobuf-net finds ShouldSerializeX and ResetX by name. After UserId = 0 the field is
        /// still written, because the backing value is 0 and not null. ResetUserId makes the getter
        /// return 0 and drops the field from output.
        /// </summary>
        public bool ShouldSerializeUserId() => _userId.HasValue;

        public void ResetUserId() => _userId = null;

        /// <summary>
        /// This starts as a fixed enum member, so a new object that never assigns this required
        /// field serializes that member.
        /// </summary>
        [ProtoMember(2, Name = "notificationType", IsRequired = true)]
        public ProtoCHNotificationType NotificationType { get; set; } =
            ProtoCHNotificationType.NOTIFICATION_TAKE_PROFIT_ORDER_FILLED;

        [ProtoMember(3, Name = "sendEmail", IsRequired = true)]
        public bool SendEmail { get; set; }

        [ProtoMember(4, Name = "utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp
        {
            get => _utcLastUpdateTimestamp.GetValueOrDefault();
            set => _utcLastUpdateTimestamp = value;
        }

        public bool ShouldSerializeUtcLastUpdateTimestamp() => _utcLastUpdateTimestamp.HasValue;

        public void ResetUtcLastUpdateTimestamp() => _utcLastUpdateTimestamp = null;

        [ProtoMember(5, Name = "sendPush")]
        public bool SendPush
        {
            get => _sendPush.GetValueOrDefault();
            set => _sendPush = value;
        }

        public bool ShouldSerializeSendPush() => _sendPush.HasValue;

        public void ResetSendPush() => _sendPush = null;

        #endregion Properties

        #region ILoggableProtoObject

        public void Log(IProtoLogBuilder protoLogger)
        {
            // The three optional fields pass their ShouldSerialize result with the value, so the
            // builder receives the set/unset state and not just the getter's defaulted value.
            protoLogger
                .Property(NotificationType, nameof(NotificationType))
                .Property(SendEmail, nameof(SendEmail))
                .Property(SendPush, ShouldSerializeSendPush(), nameof(SendPush))
                .Property(UserId, ShouldSerializeUserId(), nameof(UserId))
                .Property(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp));
        }

        #endregion ILoggable
    }
}
