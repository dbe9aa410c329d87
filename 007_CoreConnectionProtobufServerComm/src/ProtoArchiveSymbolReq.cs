/*
 * A protobuf-net request message that carries one symbol id in field 2, with a payload-type tag in
 * field 1. The tag reads as PROTO_ARCHIVE_SYMBOL_REQ when it has never been set. IHasPayloadType
 * exposes the tag as a uint, and Log writes only the symbol id to the builder.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoArchiveSymbolReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Holds fields that this contract does not declare, so protobuf-net can keep them when a
        /// message is read and written back.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_ARCHIVE_SYMBOL_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ARCHIVE_SYMBOL_REQ;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// protobuf-net calls this before writing field 1. A fresh instance therefore leaves the
        /// tag off the wire.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(SymbolId, nameof(this.SymbolId));
        }
        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;
    }

}
