/*
 * Defines the protobuf-net request and response contracts for deleting a sharing trader. The
 * request carries a plant id and a trader login and writes both to the log builder. The response
 * carries only its payload type. In both types the payload type reads back as the message's own
 * constant when it was never set. The explicit IHasPayloadType member exposes it as a uint, so
 * code can route a message without knowing its concrete type.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
// ReSharper disable InconsistentNaming
// ReSharper disable ArrangeAccessorOwnerBody

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMDeleteSharingTraderReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Holds fields the contract does not declare, so they survive a read-then-write round
        /// trip. GetExtensionObject creates this store only when asked to.
        /// </summary>
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_DELETE_SHARING_TRADER_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_DELETE_SHARING_TRADER_REQ;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// protobuf-net calls this to decide whether to write field 1. A new instance reads back
        /// JM_DELETE_SHARING_TRADER_REQ, yet writes nothing for it until a value is assigned.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"plantId", IsRequired = true)]
        public string PlantId { get; set; }

        /// <summary>
        /// Marked required in the contract, so a login of 0 is still written rather than skipped as
        /// a default.
        /// </summary>
        [ProtoMember(3, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }
        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(PlantId, "PlantId")
                .Property(TraderLogin, "TraderLogin")
                ;
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }

    [ProtoContract]
    public class ProtoJMDeleteSharingTraderRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_DELETE_SHARING_TRADER_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_DELETE_SHARING_TRADER_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
