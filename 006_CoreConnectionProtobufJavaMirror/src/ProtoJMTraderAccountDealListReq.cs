/*
 * Describes a protobuf request for a paged list of deals. It carries a limit, an opaque cursor, a
 * from/to timestamp window, a closing-deals-only switch, and account selectors given as a trader
 * account id, a trader login with a plant id, or a sharing code. Every field apart from the
 * extension data has a nullable backing value, a getter that turns null into a default, a
 * ShouldSerialize method that protobuf-net consults before writing, and a Reset method that clears
 * it. Log reads the same presence flags.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMTraderAccountDealListReq : IExtensible, ILoggableProtoObject,
        IHasPayloadType
    {
        /// <summary>
        /// Unknown fields from the wire land here, so they survive a read followed by a rewrite.
        /// </summary>
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;
        private long? __pbn__CtidTraderAccountId;
        private int? __pbn__Limit;
        private string __pbn__Cursor;
        private long? __pbn__FromTimestamp;
        private long? __pbn__ToTimestamp;
        /// <summary>
        /// A nullable bool lets unset differ from an explicit false.
        /// </summary>
        private bool? __pbn__ClosingDealsOnly;
        private long? __pbn__TraderLogin;
        private string __pbn__PlantId;
        private string __pbn__SharingCode;

        /// <summary>
        /// With createIfMissing false, this can return null when no unknown fields were read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_TRADER_ACCOUNT_DEAL_LIST_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_TRADER_ACCOUNT_DEAL_LIST_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType()
        {
            return __pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            __pbn__PayloadType = null;
        }

        /// <summary>
        /// The Obsolete attribute makes each use raise a compiler warning, including the one in
        /// Log; the field can still be read and written on the wire.
        /// </summary>
        [ProtoMember(2, Name = "ctidTraderAccountId")]
        [System.Obsolete]
        public long CtidTraderAccountId
        {
            get => __pbn__CtidTraderAccountId ?? default(long);
            set => __pbn__CtidTraderAccountId = value;
        }

        public bool ShouldSerializeCtidTraderAccountId()
        {
            return __pbn__CtidTraderAccountId != null;
        }

        public void ResetCtidTraderAccountId()
        {
            __pbn__CtidTraderAccountId = null;
        }

        /// <summary>
        /// Unset and 0 read alike; only ShouldSerializeLimit tells them apart.
        /// </summary>
        [ProtoMember(3, Name = "limit")]
        public int Limit
        {
            get => __pbn__Limit ?? default(int);
            set => __pbn__Limit = value;
        }

        public bool ShouldSerializeLimit()
        {
            return __pbn__Limit != null;
        }

        public void ResetLimit()
        {
            __pbn__Limit = null;
        }

        /// <summary>
        /// Both null and "" read back as ""; assigning "" marks the field present and writes an
        /// empty string, while assigning null is the same as ResetCursor.
        /// </summary>
        [ProtoMember(4, Name = "cursor")]
        [DefaultValue("")]
        public string Cursor
        {
            get => __pbn__Cursor ?? "";
            set => __pbn__Cursor = value;
        }

        public bool ShouldSerializeCursor()
        {
            return __pbn__Cursor != null;
        }

        public void ResetCursor()
        {
            __pbn__Cursor = null;
        }

        /// <summary>
        /// Timestamps have no range check here; an unset value reads as 0 and is left off the wire.
        /// </summary>
        [ProtoMember(5, Name = "fromTimestamp")]
        public long FromTimestamp
        {
            get => __pbn__FromTimestamp ?? default(long);
            set => __pbn__FromTimestamp = value;
        }

        public bool ShouldSerializeFromTimestamp()
        {
            return __pbn__FromTimestamp != null;
        }

        public void ResetFromTimestamp()
        {
            __pbn__FromTimestamp = null;
        }

        [ProtoMember(6, Name = "toTimestamp")]
        public long ToTimestamp
        {
            get => __pbn__ToTimestamp ?? default(long);
            set => __pbn__ToTimestamp = value;
        }

        public bool ShouldSerializeToTimestamp()
        {
            return __pbn__ToTimestamp != null;
        }

        public void ResetToTimestamp()
        {
            __pbn__ToTimestamp = null;
        }

        /// <summary>
        /// Example: leaving it unset reads false and writes nothing, while setting it to false also
        /// reads false yet writes field 7 and logs it as present.
        /// </summary>
        [ProtoMember(7, Name = "closingDealsOnly")]
        public bool ClosingDealsOnly
        {
            get => __pbn__ClosingDealsOnly ?? default(bool);
            set => __pbn__ClosingDealsOnly = value;
        }

        public bool ShouldSerializeClosingDealsOnly()
        {
            return __pbn__ClosingDealsOnly != null;
        }

        public void ResetClosingDealsOnly()
        {
            __pbn__ClosingDealsOnly = null;
        }

        /// <summary>
        /// TraderLogin has no dependency on PlantId in this class; each is written only if it was
        /// assigned.
        /// </summary>
        [ProtoMember(8, Name = "traderLogin")]
        public long TraderLogin
        {
            get => __pbn__TraderLogin ?? default(long);
            set => __pbn__TraderLogin = value;
        }

        public bool ShouldSerializeTraderLogin()
        {
            return __pbn__TraderLogin != null;
        }

        public void ResetTraderLogin()
        {
            __pbn__TraderLogin = null;
        }

        [ProtoMember(9, Name = "plantId")]
        [DefaultValue("")]
        public string PlantId
        {
            get => __pbn__PlantId ?? "";
            set => __pbn__PlantId = value;
        }

        public bool ShouldSerializePlantId()
        {
            return __pbn__PlantId != null;
        }

        public void ResetPlantId()
        {
            __pbn__PlantId = null;
        }

        /// <summary>
        /// Field 10 uses the same empty-string fallback as Cursor and PlantId.
        /// </summary>
        [ProtoMember(10, Name = "sharingCode")]
        [DefaultValue("")]
        public string SharingCode
        {
            get => __pbn__SharingCode ?? "";
            set => __pbn__SharingCode = value;
        }

        public bool ShouldSerializeSharingCode()
        {
            return __pbn__SharingCode != null;
        }

        public void ResetSharingCode()
        {
            __pbn__SharingCode = null;
        }

        /// <summary>
        /// Properties go out in alphabetical order of name, not field number; the two timestamps
        /// use TimestampProperty with explicit names, and PayloadType is not logged.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ClosingDealsOnly, ShouldSerializeClosingDealsOnly())
                .Property(CtidTraderAccountId, ShouldSerializeCtidTraderAccountId())
                .Property(Cursor, ShouldSerializeCursor())
                .TimestampProperty(FromTimestamp, ShouldSerializeFromTimestamp(), nameof(FromTimestamp))
                .Property(Limit, ShouldSerializeLimit())
                .Property(PlantId, ShouldSerializePlantId())
                .Property(SharingCode, ShouldSerializeSharingCode())
                .TimestampProperty(ToTimestamp, ShouldSerializeToTimestamp(), nameof(ToTimestamp))
                .Property(TraderLogin, ShouldSerializeTraderLogin())
                ;
        }

        /// <summary>
        /// Returns the default member's numeric value when PayloadType is unset.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
