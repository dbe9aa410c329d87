/*
 * Describes a protobuf request for account equity in which the account is named by a trader login
 * and a plant id instead of a trader account id. Both fields are required, and the payload type
 * defaults to JM_GET_ACCOUNT_EQUITY_REQ, a member of the same ProtoCHPayloadType enum the CH
 * messages use.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetAccountEquityReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_GET_ACCOUNT_EQUITY_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_ACCOUNT_EQUITY_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType()
        {
            return __pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            __pbn__PayloadType = null;
        }

        [ProtoMember(2, Name = "traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        /// <summary>
        /// Unlike the optional PlantId strings in the other requests, this has no empty-string
        /// fallback, so it reads as null until assigned.
        /// </summary>
        [ProtoMember(3, Name = "plantId", IsRequired = true)]
        public string PlantId { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(PlantId)
                .Property(TraderLogin)
                ;
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
