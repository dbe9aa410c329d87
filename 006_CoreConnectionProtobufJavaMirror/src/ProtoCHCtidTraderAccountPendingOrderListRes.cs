/*
 * Describes the protobuf response to the pending order list request: a page of ProtoCHOrder
 * entries plus a next cursor, with the payload type defaulting to
 * CH_CTID_TRADER_ACCOUNT_ORDER_LIST_RES when unset.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHCtidTraderAccountPendingOrderListRes : IExtensible, ILoggableProtoObject,
        IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;
        private string __pbn__NextCursor;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_CTID_TRADER_ACCOUNT_ORDER_LIST_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_CTID_TRADER_ACCOUNT_ORDER_LIST_RES;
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
        /// Field 3 is declared before the list in field 2, but protobuf-net writes by field number,
        /// not by declaration order. Unset and empty both read as "", but only an assigned value is
        /// written.
        /// </summary>
        [ProtoMember(3, Name = "nextCursor")]
        [DefaultValue("")]
        public string NextCursor
        {
            get => __pbn__NextCursor ?? "";
            set => __pbn__NextCursor = value;
        }

        public bool ShouldSerializeNextCursor()
        {
            return __pbn__NextCursor != null;
        }

        public void ResetNextCursor()
        {
            __pbn__NextCursor = null;
        }

        /// <summary>
        /// Logs the cursor with its presence flag, then the order list as a whole.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(NextCursor, ShouldSerializeNextCursor())
                .ListProperty(Order)
                ;
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Get-only and created empty, so a fresh response holds no orders and deserialization adds
        /// into this same list instead of replacing it.
        /// </summary>
        [ProtoMember(2, Name = "order")]
        public List<ProtoCHOrder> Order { get; } = new List<ProtoCHOrder>();
    }
}
