/*
 * Defines the server-info request and response. The request carries nothing beyond its payload
 * type. The response returns the server version string as required field 2. Both implement
 * IHasPayloadType, so their enum tag can be read as a plain uint.
 */
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHServerInfoReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = "payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_SERVER_INFO_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // Falls back to CH_SERVER_INFO_REQ when unset; ShouldSerializePayloadType returns
            // false until the property is assigned.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_SERVER_INFO_REQ;
            set => __pbn__PayloadType = value;
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }

    [ProtoContract]
    public class ProtoCHServerInfoRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Has no initializer, so it is null until it is assigned or decoded.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "serverVersion")]
        public string ServerVersion { get; set; }
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = "payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_SERVER_INFO_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_SERVER_INFO_RES;
            set => __pbn__PayloadType = value;
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Only ServerVersion is logged; PayloadType is left out.
        /// </summary>
        public void Log(IProtoLogBuilder builder) => builder
            .Property(ServerVersion, nameof(ServerVersion));

        /// <summary>
        /// Casts the enum to uint, giving the same number whether field 1 was set or left to its
        /// fallback.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
