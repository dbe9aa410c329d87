/*
 * A response message whose only payload is a list of ProtoJMCollateralHistory entries. Its payload
 * type falls back to JM_COLLATERAL_HISTORY_RES when unset and is also exposed as a raw uint
 * through IHasPayloadType.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public class ProtoJMCollateralHistoryRes : IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_COLLATERAL_HISTORY_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // When the backing field is null, this getter reports the default, and
            // ShouldSerializePayloadType returns false. In that case protobuf-net leaves field 1
            // off the wire unless a value was set, and ResetPayloadType returns the message to
            // that state.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_COLLATERAL_HISTORY_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            builder.ListProperty<ProtoJMCollateralHistory>(History, "History");
        }
        #region Implementation of IHasPayloadType
        uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
        #endregion
    
        /// <summary>
        /// Getter-only and created empty, so History is never null, and protobuf-net adds decoded
        /// entries into this same instance.
        /// </summary>
        [ProtoMember(2, Name = @"history")]
        public List<ProtoJMCollateralHistory> History { get; } = new List<ProtoJMCollateralHistory>();
    }
}
