/*
 * Represents a stored log entry as a protobuf-net message that also exposes its creation time as a
 * DateTime through IStampable and its trader through IHasTraderId. The identity, timestamp, record
 * type, subsystem and message type are required. The trader, manager, group, order and position
 * ids and the message text are optional, held in nullable fields whose presence drives both
 * serialization, via ShouldSerializeX, and logging. GetCreationStamp converts the raw
 * CreateTimestamp on each call, so the two cannot disagree.
 */
using System;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Time;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract()]
    public class ProtoLogRecord : IExtensible, IStampable<DateTime>, ILoggableProtoObject, IHasTraderId
    {
        private IExtension __pbn__extensionData;
        private long? __pbn__TraderId;
        private long? __pbn__ManagerId;
        private long? __pbn__GroupId;
        private string __pbn__MessageString;
        private long? __pbn__OrderId;
        private long? __pbn__PositionId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        
        [ProtoMember(1, IsRequired = true, Name = @"logRecordId")]
        public long LogRecordId { get; set; }

        /// <summary>
        /// Kept as a raw number; GetCreationStamp reads it back as a DateTime by passing it to the
        /// milliseconds helper.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"createTimestamp")]
        public long CreateTimestamp { get; set; }

        [ProtoMember(4, Name = @"traderId")]
        public long TraderId
        {
            // Returns 0 when unset, so code that reads TraderId through IHasTraderId sees 0 for
            // records without a trader; ShouldSerializeTraderId shows whether one was actually
            // sent.
            get => __pbn__TraderId ?? default;
            set => __pbn__TraderId = value;
        }

        public bool ShouldSerializeTraderId() => __pbn__TraderId != null;

        public void ResetTraderId() => __pbn__TraderId = null;

        [ProtoMember(5, Name = @"managerId")]
        public long ManagerId
        {
            get => __pbn__ManagerId ?? default;
            set => __pbn__ManagerId = value;
        }

        public bool ShouldSerializeManagerId() => __pbn__ManagerId != null;

        public void ResetManagerId() => __pbn__ManagerId = null;

        [ProtoMember(6, Name = @"groupId")]
        public long GroupId
        {
            get => __pbn__GroupId ?? default;
            set => __pbn__GroupId = value;
        }

        public bool ShouldSerializeGroupId() => __pbn__GroupId != null;

        public void ResetGroupId() => __pbn__GroupId = null;

        /// <summary>
        /// Tag 2 sits between tags 1 and 3 on the wire; where the property is declared has no
        /// effect on the encoding.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"recordType")]
        public ProtoLogRecordType RecordType { get; set; } = ProtoLogRecordType.REQUEST;
        
        [ProtoMember(8, IsRequired = true, Name = @"subsystem")]
        public ProtoSubsystemType Subsystem { get; set; } = ProtoSubsystemType.SERVER;
        
        /// <summary>
        /// A required string with no initializer; unlike MessageString, it has no fallback to "".
        /// </summary>
        [ProtoMember(9, IsRequired = true, Name = @"messageType")]
        public string MessageType { get; set; }

        [ProtoMember(10, Name = @"messageString")]
        [System.ComponentModel.DefaultValue("")]
        public string MessageString
        {
            // Unset text reads as "", and ResetMessageString restores that unset state so field 10
            // is left out again.
            get => __pbn__MessageString ?? "";
            set => __pbn__MessageString = value;
        }

        public bool ShouldSerializeMessageString() => __pbn__MessageString != null;

        public void ResetMessageString() => __pbn__MessageString = null;

        [ProtoMember(11, Name = @"orderId")]
        public long OrderId
        {
            get => __pbn__OrderId ?? default;
            set => __pbn__OrderId = value;
        }

        public bool ShouldSerializeOrderId() => __pbn__OrderId != null;

        public void ResetOrderId() => __pbn__OrderId = null;

        [ProtoMember(13, Name = @"positionId")]
        public long PositionId
        {
            get => __pbn__PositionId ?? default;
            set => __pbn__PositionId = value;
        }

        public bool ShouldSerializePositionId() => __pbn__PositionId != null;

        public void ResetPositionId() => __pbn__PositionId = null;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(CreateTimestamp, "CreateTimestamp")
                .Property(GroupId, ShouldSerializeGroupId(), "GroupId")
                .Property(LogRecordId, "LogRecordId")
                .Property(ManagerId, ShouldSerializeManagerId(), "ManagerId")
                .Property(MessageString, ShouldSerializeMessageString(), "MessageString")
                .Property(MessageType, "MessageType")
                .Property(OrderId, ShouldSerializeOrderId(), "OrderId")
                .Property(PositionId, ShouldSerializePositionId(), "PositionId")
                .Property(RecordType, "RecordType")
                .Property(Subsystem, "Subsystem")
                .Property(TraderId, ShouldSerializeTraderId(), "TraderId");
        }

        /// <summary>
        /// Passes CreateTimestamp to UnixTimeFormatHelper.GetDateTimeFromMilliseconds on every
        /// call, so a change to CreateTimestamp changes the result of the next call.
        /// </summary>
        public DateTime GetCreationStamp() => UnixTimeFormatHelper.GetDateTimeFromMilliseconds(CreateTimestamp);
    }
}
