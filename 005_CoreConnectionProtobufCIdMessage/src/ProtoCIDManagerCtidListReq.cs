/*
 * Paged request for a list of records with optional page size, optional cursor and an obsolete
 * flag for active accounts only. Optional fields are tracked in nullable backing fields, so
 * protobuf-net, through the ShouldSerialize methods, writes only those that were assigned. The
 * Reset methods return them to absent.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerCtidListReq : IExtensible, IHasPayloadType, ILoggableProtoObject, IPagedRequest
    {
        private IExtension _extensionData;
        private ProtoCHPayloadType? _payloadType;
        private int? _limit;
        private long? _cursor;
        /// <summary>
        /// Null means absent; the property then reads as true, not false.
        /// </summary>
        private bool? _onlyActiveAccounts;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.CID_MANAGER_CTID_LIST_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => _payloadType ?? ProtoCHPayloadType.CID_MANAGER_CTID_LIST_REQ;
            set => _payloadType = value;
        }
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
        
        /// <summary>
        /// Obsolete, with a default of true: an unset flag reads as true, while an explicit false
        /// is stored and written because ShouldSerialize checks presence, not value.
        /// </summary>
        [ProtoMember(4, Name = "onlyActiveAccounts"), DefaultValue(true)]
        [System.Obsolete]
        public bool OnlyActiveAccounts
        {
            get => _onlyActiveAccounts ?? true;
            set => _onlyActiveAccounts = value;
        }
        public bool ShouldSerializeOnlyActiveAccounts() => _onlyActiveAccounts.HasValue;
        public void ResetOnlyActiveAccounts() => _onlyActiveAccounts = null;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

#pragma warning disable 612
        /// <summary>
        /// Unlike the other paged request, every field here is logged together with its presence
        /// flag.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(OnlyActiveAccounts, ShouldSerializeOnlyActiveAccounts())
            .Property(Cursor, ShouldSerializeCursor())
            .Property(Limit, ShouldSerializeLimit());
#pragma warning restore 612
    }
}
