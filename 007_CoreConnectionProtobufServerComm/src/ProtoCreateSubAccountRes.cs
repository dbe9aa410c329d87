/*
 * Defines the protobuf-net reply to a create-sub-account request, carrying only the required
 * trader id besides its payload type. The payload type is stored as a nullable, so it is written
 * only when set explicitly. Its getter falls back to the create-sub-account response constant,
 * IHasPayloadType exposes that value as a uint, and Log records the trader id.
 */
using Core.Framework.Extension;
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCreateSubAccountRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        #region IExtended implementation
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        #endregion

        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_CREATE_SUB_ACCOUNT_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get
            {
                var value = __pbn__PayloadType;
                // An instance never given a payload type still reports the response constant.
                // ResetPayloadType returns it to that unset state.
                return value != null ? value.GetValueOrDefault() : ProtoCSPayloadType.PROTO_CREATE_SUB_ACCOUNT_RES;
            }
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType()
        {
            return __pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            __pbn__PayloadType = null;
        }

        /// <summary>
        /// Required and always written, so an unassigned trader id is sent as 0.
        /// </summary>
        [ProtoMember(2, Name = "traderId", IsRequired = true)]
        public long TraderId { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(TraderId, "TraderId");
        }

        /// <summary>
        /// Casts the enum to uint for numeric dispatch, yielding the fallback constant when nothing
        /// was set.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
