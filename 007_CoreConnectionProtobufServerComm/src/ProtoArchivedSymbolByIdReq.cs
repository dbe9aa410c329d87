/*
 * A protobuf-net request message that names one symbol by id in field 2, next to the payload-type
 * tag in field 1. The tag defaults to PROTO_ARCHIVED_SYMBOL_BY_ID_REQ through its nullable backing
 * field. Log records only the id, and IHasPayloadType returns the tag cast to uint.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoArchivedSymbolByIdReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_ARCHIVED_SYMBOL_BY_ID_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ARCHIVED_SYMBOL_BY_ID_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// IsRequired makes protobuf-net write field 2 even when SymbolId is 0. An optional long
        /// holding 0 would be dropped instead.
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
