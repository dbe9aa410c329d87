/*
 * Defines the sharing-trader request and response contracts. The request names a trader by plant
 * id and login, and the response returns a sharing code as a string. Both types log their fields
 * and expose the payload type as a uint through IHasPayloadType. The payload type reads as the
 * message's own constant until assigned, but it is only written once it has been set.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
// ReSharper disable InconsistentNaming
// ReSharper disable ArrangeAccessorOwnerBody

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMSharingTraderReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Unknown fields are stored here on read and written back on write, so code built against
        /// fewer fields does not drop them.
        /// </summary>
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_SHARING_TRADER_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_SHARING_TRADER_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Plant id and login are both marked required, so the login is written even when it is 0.
        /// </summary>
        [ProtoMember(2, Name = @"plantId", IsRequired = true)]
        public string PlantId { get; set; }

        [ProtoMember(3, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }
        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(PlantId, "PlantId")
                .Property(TraderLogin, "TraderLogin")
                ;
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }

    [ProtoContract]
    public class ProtoJMSharingTraderRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_SHARING_TRADER_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_SHARING_TRADER_RES;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// ResetPayloadType clears the explicit value, so the next write omits field 1 again while
        /// reads still return JM_SHARING_TRADER_RES.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Marked required, this string carries the result and is logged under its property name
        /// via nameof.
        /// </summary>
        [ProtoMember(2, Name = @"sharingCode", IsRequired = true)]
        public string SharingCode { get; set; }
        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(SharingCode, nameof(SharingCode));
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
