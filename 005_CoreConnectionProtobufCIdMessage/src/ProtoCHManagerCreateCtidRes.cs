/*
 * Defines the response to a profile creation request, holding a ProtoCHCtidProfile as required
 * field 2 next to the payload type in field 1.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Extensions;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoBuf.ProtoContract]
    public class ProtoCHManagerCreateCtidRes : ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private ProtoBuf.IExtension __pbn__extensionData;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_CREATE_CTID_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_CREATE_CTID_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType()
            => __pbn__PayloadType != null;

        public void ResetPayloadType()
            => __pbn__PayloadType = null;

        /// <summary>
        /// Required, so protobuf-net writes this member on every serialize. Log hands the whole
        /// nested profile to the builder as one property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"profile")]
        public ProtoCHCtidProfile Profile { get; set; }

        /// <summary>
        /// Reports the create response number when PayloadType was never assigned.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
            => protoLogger
                .Property(Profile, nameof(Profile));
    }
}
