/*
 * Request message carrying one required trader login, used to look up the profile it belongs to.
 * Its payload type falls back to the request constant when unassigned.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHManagerGetCtidByTraderLoginReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension _extensionData;
        private ProtoCHPayloadType? _payloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_GET_CTID_BY_TRADER_LOGIN_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => _payloadType ?? ProtoCHPayloadType.CH_MANAGER_GET_CTID_BY_TRADER_LOGIN_REQ;
            set => _payloadType = value;
        }
        public bool ShouldSerializePayloadType() => _payloadType.HasValue;
        public void ResetPayloadType() => _payloadType = null;

        /// <summary>
        /// Required with no presence tracking: always written, and 0 when never assigned.
        /// </summary>
        [ProtoMember(2, Name = "traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
        /// <summary>
        /// Logs the login value only; the payload type is not logged.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property(TraderLogin);
    }
}
