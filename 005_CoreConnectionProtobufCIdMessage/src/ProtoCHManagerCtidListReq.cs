/*
 * Request message asking for one page of profiles, carrying an optional page size and an optional
 * cursor alongside its fixed payload type. Each optional field lives in a nullable backing field,
 * so protobuf-net, through the ShouldSerialize methods, writes only values that were actually
 * assigned. The Reset methods return a field to absent.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHManagerCtidListReq : IExtensible, IHasPayloadType, ILoggableProtoObject, IPagedRequest
    {
        /// <summary>
        /// Holds fields protobuf-net did not recognise; created lazily by GetExtensionObject when
        /// createIfMissing is true.
        /// </summary>
        private IExtension _extensionData;
        private ProtoCHPayloadType? _payloadType;
        private int? _limit;
        private long? _cursor;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_GET_CTID_LIST_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // An unassigned payload type reads as this request's own constant, so a new instance
            // reports the right type without being set.
            get => _payloadType ?? ProtoCHPayloadType.CH_MANAGER_GET_CTID_LIST_REQ;
            set => _payloadType = value;
        }
        /// <summary>
        /// Tests the backing field rather than the value, so PayloadType is written only after an
        /// explicit assignment.
        /// </summary>
        public bool ShouldSerializePayloadType() => _payloadType.HasValue;
        public void ResetPayloadType() => _payloadType = null;

        [ProtoMember(2, Name = "limit")]
        public int Limit
        {
            get => _limit.GetValueOrDefault();
            set => _limit = value;
        }
        public bool ShouldSerializeLimit() => _limit.HasValue;
        public void ResetLimit() => _limit = null;

        [ProtoMember(3, Name = "cursor")]
        public long Cursor
        {
            get => _cursor.GetValueOrDefault();
            set => _cursor = value;
        }
        public bool ShouldSerializeCursor() => _cursor.HasValue;
        public void ResetCursor() => _cursor = null;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        /// <summary>
        /// Cursor and Limit are passed without presence flags, so an unset field is passed as 0.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(Cursor)
            .Property(Limit);
    }
}
