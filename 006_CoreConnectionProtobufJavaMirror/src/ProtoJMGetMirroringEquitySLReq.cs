/*
 * Defines a request message, serialized by protobuf-net, that carries a list of traders as
 * repeated field 2 beside the payload type in field 1. Fields the contract does not declare are
 * kept in the extension object, and the payload type is also exposed as a uint through
 * IHasPayloadType.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetMirroringEquitySLReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_GET_MIRRORING_EQUITY_SL_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_MIRRORING_EQUITY_SL_REQ;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// protobuf-net checks this before writing field 1, so a type that was never set is left
        /// off the wire even though the getter returns the request's enum value.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        public void Log(IProtoLogBuilder builder)
        {
            builder.ListProperty(Traders, nameof(Traders));
        }

        private global::System.Collections.Generic.List<ProtoJMTrader> _traders
            = new global::System.Collections.Generic.List<ProtoJMTrader>();

        [ProtoMember(2, Name = @"traders")]
        public List<ProtoJMTrader> Traders => _traders;

        uint Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
