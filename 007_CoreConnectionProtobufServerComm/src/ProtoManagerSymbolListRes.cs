/*
 * Defines the protobuf-net reply to the manager symbol list request, carrying a payload type that
 * defaults to its own response constant and two repeated fields, one of ProtoManagerSymbol entries
 * and one of ProtoArchivedSymbol entries. Log writes both lists to the builder in field order.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using Core.Connection.Protobuf.Common;
    using ProtoBuf;
    using System.Collections.Generic;
    using System.ComponentModel;

    [ProtoContract]
    public class ProtoManagerSymbolListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension extensionData;

        private ProtoCSPayloadType? payloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_SYMBOL_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => this.payloadType ?? ProtoCSPayloadType.PROTO_MANAGER_SYMBOL_LIST_RES;
            set => this.payloadType = value;
        }

        public bool ShouldSerializePayloadType() => this.payloadType.HasValue;

        public void ResetPayloadType() => this.payloadType = null;

        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;

        /// <summary>
        /// Field 2; get-only, so protobuf-net fills this pre-created list when reading.
        /// </summary>
        [ProtoMember(2, Name = "symbol")]
        public List<ProtoManagerSymbol> Symbol { get; } = new List<ProtoManagerSymbol>();

        /// <summary>
        /// Field 3 is independent of field 2; either list may arrive empty, which writes no
        /// elements.
        /// </summary>
        [ProtoMember(3, Name = "archivedSymbol")]
        public List<ProtoArchivedSymbol> ArchivedSymbol { get; } = new List<ProtoArchivedSymbol>();

        /// <inheritdoc />
        public void Log(IProtoLogBuilder protoLogger)
        {
            _ = protoLogger.ListProperty(this.Symbol, nameof(this.Symbol))
                .ListProperty(this.ArchivedSymbol, nameof(this.ArchivedSymbol));
        }
    }
}
