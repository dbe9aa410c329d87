/*
 * A protobuf-net event message that carries a complete ProtoManagerSymbol in field 2, with the
 * payload-type tag in field 1. The tag defaults to PROTO_SYMBOL_RESTORED_EVENT. Log hands the
 * whole symbol object to the builder.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoSymbolRestoredEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SYMBOL_RESTORED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SYMBOL_RESTORED_EVENT;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Serialized as a nested message and marked required, so it is written whenever it is set.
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
