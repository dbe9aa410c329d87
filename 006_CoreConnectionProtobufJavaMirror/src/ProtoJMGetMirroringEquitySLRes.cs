/*
 * Defines the response paired with the equity SL request: protobuf-net field 1 holds the payload
 * type and repeated field 2 holds the mirroring equity SL entries. The payload type falls back to
 * the response's enum value when unset, and logging covers only the entry list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetMirroringEquitySLRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_GET_MIRRORING_EQUITY_SL_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_MIRRORING_EQUITY_SL_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        public void Log(IProtoLogBuilder builder)
        {
            builder.ListProperty(MirroringEquitySLs, nameof(MirroringEquitySLs));
        }

        /// <summary>
        /// The list is created once and exposed without a setter, so callers and protobuf-net fill
        /// it in place; a message with no entries yields an empty list, never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ProtoJMMirroringEquitySL> _mirroringEquitySLs = new global::System.Collections.Generic.List<ProtoJMMirroringEquitySL>();

        [ProtoMember(2, Name = @"mirroringEquitySLs")]
        public List<ProtoJMMirroringEquitySL> MirroringEquitySLs => _mirroringEquitySLs;

        uint Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
