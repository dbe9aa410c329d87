/*
 * Defines a manager request for a page of log records, where every filter is optional: start and
 * end timestamps, the id of the last record already seen, and a limit. Each field has a nullable
 * backing store with ShouldSerialize and Reset methods, so protobuf-net writes only fields that
 * were assigned and reads unset ones as 0. Log passes the id and limit with their presence flags
 * and the timestamps through TimestampProperty.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMManagerLogRecordListReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_MANAGER_LOG_RECORD_LIST_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_MANAGER_LOG_RECORD_LIST_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private long? __pbn__FromTimestamp;
        [ProtoMember(2, Name = @"fromTimestamp")]
        public long FromTimestamp { get => __pbn__FromTimestamp ?? 0L; set => __pbn__FromTimestamp = value; }
        public bool ShouldSerializeFromTimestamp() => __pbn__FromTimestamp != null;
        public void ResetFromTimestamp() => __pbn__FromTimestamp = null;
        private long? __pbn__ToTimestamp;
        [ProtoMember(3, Name = @"toTimestamp")]
        public long ToTimestamp { get => __pbn__ToTimestamp ?? 0L; set => __pbn__ToTimestamp = value; }
        public bool ShouldSerializeToTimestamp() => __pbn__ToTimestamp != null;
        public void ResetToTimestamp() => __pbn__ToTimestamp = null;
        private long? __pbn__LastLogRecordId;
        [ProtoMember(4, Name = @"lastLogRecordId")]
        public long LastLogRecordId { get => __pbn__LastLogRecordId ?? 0L; set => __pbn__LastLogRecordId = value; }
        public bool ShouldSerializeLastLogRecordId() => __pbn__LastLogRecordId != null;
        public void ResetLastLogRecordId() => __pbn__LastLogRecordId = null;
        private int? __pbn__Limit;
        [ProtoMember(5, Name = @"limit")]
        public int Limit { get => __pbn__Limit ?? 0; set => __pbn__Limit = value; }
        public bool ShouldSerializeLimit() => __pbn__Limit != null;
        public void ResetLimit() => __pbn__Limit = null;
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // The timestamps carry no presence flag here, so absent ones reach the builder as 0.
            protoLogger
                .Property(LastLogRecordId, ShouldSerializeLastLogRecordId(), nameof(LastLogRecordId))
                .Property(Limit, ShouldSerializeLimit(), nameof(Limit))
                .TimestampProperty(FromTimestamp, nameof(FromTimestamp))
                .TimestampProperty(ToTimestamp, nameof(ToTimestamp));
        }
    }
}
