/*
 * A protobuf-net event message that reports one symbol id in field 2, with the payload-type tag in
 * field 1. The tag defaults to PROTO_SYMBOL_ARCHIVED_EVENT. Log records the id, and
 * IHasPayloadType returns the tag as a uint.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoSymbolArchivedEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SYMBOL_ARCHIVED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SYMBOL_ARCHIVED_EVENT;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, so protobuf-net writes this long even when it holds 0.
        /// </summary>
        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(SymbolId, nameof(this.SymbolId));
        }
        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;
    }

}
