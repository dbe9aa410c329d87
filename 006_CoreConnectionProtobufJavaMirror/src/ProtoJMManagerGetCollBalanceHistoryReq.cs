/*
 * Defines a manager request for coll balance history of one broker over a time range, serialized
 * by protobuf-net with the broker name and start timestamp required and the end timestamp
 * optional. From and To are DateTime views over the millisecond timestamps, converted through
 * UnixTimeFormatHelper in both directions, so setting either one rewrites the stored number. Log
 * records both the raw numbers and the converted dates.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Time;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMManagerGetCollBalanceHistoryReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_MANAGER_GET_COLL_BALANCE_HISTORY_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_MANAGER_GET_COLL_BALANCE_HISTORY_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"brokerName")]
        public string BrokerName { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"fromTimestamp")]
        public long FromTimestamp { get; set; }

        private long? __pbn__ToTimestamp;
        [ProtoMember(4, Name = @"toTimestamp")]
        public long ToTimestamp { get => __pbn__ToTimestamp ?? 0; set => __pbn__ToTimestamp = value; }
        
        public bool ShouldSerializeToTimestamp() => __pbn__ToTimestamp != null;
        public void ResetToTimestamp() => __pbn__ToTimestamp = null;
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public DateTime From
        {
            get => UnixTimeFormatHelper.GetDateTimeFromMilliseconds(FromTimestamp);
            set => FromTimestamp = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(value);
        }

        public DateTime To
        {
            get => UnixTimeFormatHelper.GetDateTimeFromMilliseconds(ToTimestamp);
            // Assigning To always stores a value, so the end timestamp becomes present and is
            // written on the wire afterwards.
            set => ToTimestamp = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(value);
        }

        public void Log(IProtoLogBuilder protoLogger)
        {
            // The end timestamp is passed with its presence flag, but To is converted from the
            // getter's value even when the field is absent.
            protoLogger.Property(BrokerName, nameof(BrokerName))
                .Property(FromTimestamp, nameof(FromTimestamp))
                .Property(ToTimestamp, ShouldSerializeToTimestamp(), nameof(ToTimestamp))
                .Property(From, nameof(From))
                .Property(To, nameof(To));
        }
    }
}
