/*
 * Describes a protobuf request, serialized through protobuf-net, that asks for a paged list of
 * orders. It carries a limit, an opaque cursor, a from/to timestamp window, and account selectors
 * given either as a trader account id or as a trader login with a plant id. Each optional field
 * keeps a nullable backing value, so "never set" differs from "set to the default". The
 * ShouldSerialize methods report that difference to protobuf-net and to Log, and the Reset methods
 * return a field to unset.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHCtidTraderAccountPendingOrderListReq : IExtensible, ILoggableProtoObject,
        IHasPayloadType
    {
        /// <summary>
        /// Holds fields read from the wire that match no member here, so protobuf-net can write
        /// them back out; it stays null until first requested.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Null means unset for each backing field below; the public getters turn null into a
        /// default, so only these fields record presence.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        private long? __pbn__CtidTraderAccountId;
        private int? __pbn__Limit;
        private string __pbn__Cursor;
        private long? __pbn__FromTimestamp;
        private long? __pbn__ToTimestamp;
        private long? __pbn__TraderLogin;
        private string __pbn__PlantId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// An unset payload type reads as CH_CTID_TRADER_ACCOUNT_ORDER_LIST_REQ but is not written,
        /// because ShouldSerializePayloadType then returns false.
        /// </summary>
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_CTID_TRADER_ACCOUNT_ORDER_LIST_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_CTID_TRADER_ACCOUNT_ORDER_LIST_REQ;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// protobuf-net calls this by naming convention and writes field 1 only when it returns
        /// true.
        /// </summary>
        public bool ShouldSerializePayloadType()
        {
            return __pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            __pbn__PayloadType = null;
        }

        /// <summary>
        /// Marked obsolete, so each use raises a compiler warning, including the one in Log; an
        /// unset value reads as 0.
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
        /// Setting Limit = 0 differs from leaving it unset: both read back as 0, but only the
        /// assigned value is written and logged as present.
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
        /// A null and an empty cursor both read back as "", yet assigning "" marks the field
        /// present and writes it, while assigning null acts like ResetCursor.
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

        [ProtoMember(7, Name = "traderLogin")]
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

        [ProtoMember(8, Name = "plantId")]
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
        /// Writes properties in alphabetical order rather than field-number order, passing each
        /// presence flag so the builder can tell unset fields from defaults; PayloadType is not
        /// logged.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(CtidTraderAccountId, ShouldSerializeCtidTraderAccountId())
                .Property(Cursor, ShouldSerializeCursor())
                .TimestampProperty(FromTimestamp, ShouldSerializeFromTimestamp(), nameof(FromTimestamp))
                .Property(Limit, ShouldSerializeLimit())
                .Property(PlantId, ShouldSerializePlantId())
                .TimestampProperty(ToTimestamp, ShouldSerializeToTimestamp(), nameof(ToTimestamp))
                .Property(TraderLogin, ShouldSerializeTraderLogin())
                ;
        }

        /// <summary>
        /// Exposes the enum's numeric value; when PayloadType is unset, this is the numeric value
        /// of the default member.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
