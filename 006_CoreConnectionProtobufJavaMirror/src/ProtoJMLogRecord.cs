/*
 * Protobuf message for one log record: id, operation type, trader id, timestamp and message are
 * required, and the manager id is optional. Through IHasTraderId the record exposes its trader,
 * and through IStampable<DateTime> it exposes a creation time. GetCreationStamp passes the stored
 * Timestamp to a helper that builds a DateTime from milliseconds.
 */
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Time;
using ProtoBuf;
using System;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMLogRecord : IExtensible, ILoggableProtoObject, IStampable<DateTime>, IHasTraderId
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Null means no manager id was received or it was cleared with ResetManagerId.
        /// </summary>
        private long? __pbn__ManagerId;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        [ProtoMember(1, IsRequired = true, Name = @"logRecordId")]
        public long LogRecordId{ get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"logRecordOperationType")]
        public ProtoJMLogRecordOperationType LogRecordOperationType{ get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"traderId")]
        public long TraderId{ get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"timestamp")]
        public long Timestamp{ get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"message")]
        public string Message{ get; set; }

        [ProtoMember(6, IsRequired = false, Name = @"managerId")]
        public long ManagerId
        {
            // Returns 0 when no manager id is set; use ShouldSerializeManagerId to tell "absent"
            // apart from 0.
            get => __pbn__ManagerId ?? default(long);
            set => __pbn__ManagerId = value;
        }

        public bool ShouldSerializeManagerId() => __pbn__ManagerId != null;
        public void ResetManagerId() => __pbn__ManagerId = null;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(LogRecordId, "LogRecordId")
                .Property(LogRecordOperationType, "LogRecordOperationType")
                .Property(Message, "Message")
                .TimestampProperty(Timestamp, "Timestamp")
                .Property(ManagerId, ShouldSerializeManagerId(), "ManagerId")
                .Property(TraderId, "TraderId");
        }

        /// <summary>
        /// Computed again on each call from Timestamp, so changing Timestamp changes the result.
        /// </summary>
        public DateTime GetCreationStamp()
        {
            return UnixTimeFormatHelper.GetDateTimeFromMilliseconds(Timestamp);
        }
    }
}
