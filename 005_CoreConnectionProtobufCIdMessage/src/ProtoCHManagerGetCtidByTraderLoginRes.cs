/*
 * Response message carrying the single profile found for a trader login. Its payload type falls
 * back to the response constant when unassigned.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHManagerGetCtidByTraderLoginRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension _extensionData;
        private ProtoCHPayloadType? _payloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_GET_CTID_BY_TRADER_LOGIN_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => _payloadType ?? ProtoCHPayloadType.CH_MANAGER_GET_CTID_BY_TRADER_LOGIN_RES;
            set => _payloadType = value;
        }
        public bool ShouldSerializePayloadType() => _payloadType.HasValue;
        public void ResetPayloadType() => _payloadType = null;

        /// <summary>
        /// Reference with no initializer, so it is null on a new instance; marked required, so a
        /// profile is expected on the wire.
        /// </summary>
        [ProtoMember(2, Name = "profile", IsRequired = true)]
        public ProtoCHCtidProfile Profile { get; set; }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
        /// <summary>
        /// Passes the nested profile object to the log builder as one property.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property(Profile);
    }
}
