/*
 * Response message carrying the single log record asked for by id, laid out for protobuf-net with
 * the optional payload type in tag 1 and the required record in tag 2.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDLogRecordByIdRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #region ProtoMember definitions

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_LOG_RECORD_BY_ID_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_LOG_RECORD_BY_ID_RES;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// Lets protobuf-net skip tag 1 when the payload type was never assigned; ResetPayloadType
        /// returns it to that state.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// A nested message with no initializer; it stays null until assigned, and Log passes it to
        /// the builder as one property.
        /// </summary>
        [ProtoMember(2, Name = @"logRecord", IsRequired = true)]
        public ProtoCIDLogRecord LogRecord { get; set; }

        #endregion ProtoMember definitions

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(LogRecord, nameof(LogRecord));
        }
    }
}
