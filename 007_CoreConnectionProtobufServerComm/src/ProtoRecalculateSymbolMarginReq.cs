/*
 * A protobuf-net request tagged PROTO_RECALCULATE_SYMBOL_MARGIN_REQ that carries three required
 * ids (group, symbol and leverage) and logs all three in that order.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoRecalculateSymbolMarginReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_RECALCULATE_SYMBOL_MARGIN_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // Falls back to PROTO_RECALCULATE_SYMBOL_MARGIN_REQ when unset.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_RECALCULATE_SYMBOL_MARGIN_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// GroupId, SymbolId and LeverageId use wire numbers 2, 3 and 5. All three are required, so
        /// each is written even when 0.
        /// </summary>
        [ProtoMember(2, Name = "groupId", IsRequired = true)]
        public long GroupId { get; set; }

        [ProtoMember(3, Name = "symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        [ProtoMember(5, Name = "leverageId", IsRequired = true)]
        public long LeverageId { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Logs GroupId, then SymbolId, then LeverageId.
            protoLogger.Property(GroupId).Property(SymbolId).Property(LeverageId);
        }
    }
}
