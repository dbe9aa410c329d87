/*
 * Describes one log record as a protobuf-net contract: id, record and operation type, creation
 * time, message, broker name, and optional user and manager ids. It exposes the creation time as a
 * DateTime through IStampable, and Log writes the required fields to an IProtoLogBuilder.
 */
using System;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Time;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDLogRecord : IExtensible, ILoggableProtoObject, IStampable<DateTime>
    {
        private IExtension _extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"logRecordId")]
        public long LogRecordId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"recordType")]
        public ProtoCIDLogRecordType RecordType { get; set; } = ProtoCIDLogRecordType.REQUEST;

        [ProtoMember(3, IsRequired = true, Name = @"createTimestamp")]
        public long CreateTimestamp { get; set; }

        [ProtoMember(7, IsRequired = true, Name = @"message")]
        public string Message { get; set; }

        [ProtoMember(8, IsRequired = true, Name = @"brokerName")]
        public string BrokerName { get; set; }

        /// <summary>
        /// Null until set; the getter reads 0 for null, so ShouldSerializeUserId is what tells an
        /// unset id from an explicit 0. ManagerId below works the same way.
        /// </summary>
        private long? _userId;
        [ProtoMember(9, Name = @"userId")]
        public long UserId
        {
            get => _userId ?? default(long);
            set => _userId = value;
        }
        public bool ShouldSerializeUserId() => _userId != null;
        public void ResetUserId() => _userId = null;

        private long? _managerId;
        [ProtoMember(10, Name = @"managerId")]
        public long ManagerId
        {
            get => _managerId ?? default(long);
            set => _managerId = value;
        }
        public bool ShouldSerializeManagerId() => _managerId != null;
        public void ResetManagerId() => _managerId = null;

        /// <summary>
        /// Tag 6 identifies this field on the wire, not its place in the class; this contract uses
        /// no tags 4 or 5.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"operationType")]
        public ProtoCIDLogRecordOperationType OperationType { get; set; } = ProtoCIDLogRecordOperationType.CHCreateCtidReq;
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(BrokerName, nameof(BrokerName))
                .Property(CreateTimestamp, nameof(CreateTimestamp))
                .Property(LogRecordId, nameof(LogRecordId))
                .Property(Message, nameof(Message))
                .Property(OperationType, nameof(OperationType))
                .Property(RecordType, nameof(RecordType));
        }

        /// <summary>
        /// Passes the raw CreateTimestamp to UnixTimeFormatHelper.GetDateTimeFromMilliseconds on
        /// each call and caches nothing, so a changed CreateTimestamp shows in the next stamp.
        /// </summary>
        public DateTime GetCreationStamp()
        {
            return UnixTimeFormatHelper.GetDateTimeFromMilliseconds(CreateTimestamp);
        }
    }
}
