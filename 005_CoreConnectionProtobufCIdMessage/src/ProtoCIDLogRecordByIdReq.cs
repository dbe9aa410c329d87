/*
 * Request message asking for one log record by its id, laid out for protobuf-net; tag 1 is the
 * optional payload type and tag 2 the required record id.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDLogRecordByIdReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Null until assigned; the getter then substitutes the request constant, and setting any
        /// value, even that constant, makes ShouldSerializePayloadType return true.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #region ProtoMember definitions

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_LOG_RECORD_BY_ID_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_LOG_RECORD_BY_ID_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required, so an id of 0 is still written.
        /// </summary>
        [ProtoMember(2, Name = @"logRecordId", IsRequired = true)]
        public long LogRecordId { get; set; }

        #endregion ProtoMember definitions

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(LogRecordId, nameof(LogRecordId));
        }
    }
}
