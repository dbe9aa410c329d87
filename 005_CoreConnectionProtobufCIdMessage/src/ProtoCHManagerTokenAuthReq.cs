/*
 * Defines the request that authenticates a manager with a token, a plant id and an environment.
 * All three are required strings in fields 3 to 5, after the payload type in field 1. Log masks
 * the token unless it is null or empty.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Extensions;
using ProtoBuf;
namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoBuf.ProtoContract()]
    public class ProtoCHManagerTokenAuthReq : ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private ProtoBuf.IExtension __pbn__extensionData;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_TOKEN_AUTH_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_TOKEN_AUTH_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType()
            => __pbn__PayloadType != null;

        public void ResetPayloadType()
            => __pbn__PayloadType = null;

        /// <summary>
        /// Tag 2 is not used by this class. The required strings read as null until assigned, since
        /// they have no fallback.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"authToken")]
        public string AuthToken { get; set; }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"plantId")]
        public string PlantId { get; set; }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"environment")]
        public string Environment { get; set; }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
        
        /// <summary>
        /// Writes the token as-is only when it is null or empty, and writes "***" for any other
        /// value, so a non-empty token is not written to the log. Environment and plant id are
        /// logged unchanged.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
            => protoLogger
                .Property(string.IsNullOrEmpty(AuthToken) ? AuthToken : "***", nameof(AuthToken))
                .Property(Environment, nameof(Environment))
                .Property(PlantId, nameof(PlantId));
    }
}
