/*
 * Request message carrying a broker name and a notification balance, both required, plus the usual
 * defaulted payload type. Log passes both values to the log builder. The explicit IHasPayloadType
 * member exposes the tag as a uint, so code can dispatch on the number without the enum.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHManagerChangeCollBalanceNotificationReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_CHANGE_COLL_BALANCE_NOTIFICATION_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // If the tag was never set, this getter still returns the request constant, but
            // ShouldSerializePayloadType stays false and field 1 is not written.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_CHANGE_COLL_BALANCE_NOTIFICATION_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = "brokerName", IsRequired = true)]
        public string BrokerName{ get; set; }
        /// <summary>
        /// Marked required, so protobuf-net writes it even when it is 0.
        /// </summary>
        [ProtoMember(3, Name = "notificationBalanceUsd", IsRequired = true)]
        public long NotificationBalanceUsd{ get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            // NotificationBalanceUsd goes through SecureProperty, while BrokerName goes through
            // plain Property.
            builder
                .Property(BrokerName, nameof(BrokerName))
                .SecureProperty(NotificationBalanceUsd, nameof(NotificationBalanceUsd))
            ;
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
