/*
 * A protobuf-net response message that returns one ProtoManagerSymbol as a nested message in field
 * 2, with the payload-type tag in field 1. The tag defaults to PROTO_ARCHIVED_SYMBOL_BY_ID_RES.
 * Log hands the whole symbol object to the builder rather than any of its single values.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoArchivedSymbolByIdRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_ARCHIVED_SYMBOL_BY_ID_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ARCHIVED_SYMBOL_BY_ID_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Serialized as a nested message. It is marked required, so protobuf-net writes it
        /// whenever it is present, not only when it differs from a default.
        /// </summary>
        [ProtoMember(2, Name = @"symbol", IsRequired = true)]
        public ProtoManagerSymbol Symbol { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(Symbol, nameof(this.Symbol));
        }
        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;
    }

}
