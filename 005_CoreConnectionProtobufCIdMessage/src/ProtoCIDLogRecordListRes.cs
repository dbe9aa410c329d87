/*
 * Response message returning a batch of log records together with a required flag in tag 3, laid
 * out for protobuf-net. The list sits in tag 2 and is get-only, created in the constructor so
 * deserialization appends into it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDLogRecordListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Null means unset; the getter then returns the list response constant.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;

        public ProtoCIDLogRecordListRes()
        {
            LogRecord = new List<ProtoCIDLogRecord>();
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #region ProtoMember definitions

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_LOG_RECORD_LIST_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_LOG_RECORD_LIST_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required, so false is written explicitly rather than left off the wire.
        /// </summary>
        [ProtoMember(3, Name = @"hasMore", IsRequired = true)]
        public bool HasMore { get; set; }

        [ProtoMember(2, Name = @"logRecord")] public List<ProtoCIDLogRecord> LogRecord { get; }

        #endregion ProtoMember definitions

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Logs the flag, then the list through a plain ListProperty call without extra
            // options.
            protoLogger.Property(HasMore, nameof(HasMore))
                .ListProperty(LogRecord, nameof(LogRecord));
        }
    }
}
