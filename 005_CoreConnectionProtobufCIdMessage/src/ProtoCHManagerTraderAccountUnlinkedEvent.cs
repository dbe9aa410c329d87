/*
 * Event message reporting that a trader account was unlinked, with three optional long
 * identifiers. Each identifier keeps its own nullable backing field, so the ShouldSerialize
 * methods let protobuf-net write only the identifiers that were assigned, and a 0 that was set on
 * purpose is still sent. An absent identifier reads as 0 through its property.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHManagerTraderAccountUnlinkedEvent : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension _extensionData;
        private ProtoCHPayloadType? _payloadType;
        /// <summary>
        /// Each nullable field marks presence separately from the value: null means absent, and any
        /// assigned number, even 0, counts as present.
        /// </summary>
        private long? _traderLogin;
        private long? _userId;
        private long? _traderId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_TRADER_ACCOUNT_UNLINKED_EVENT)]
        public ProtoCHPayloadType PayloadType
        {
            get => _payloadType ?? ProtoCHPayloadType.CH_MANAGER_TRADER_ACCOUNT_UNLINKED_EVENT;
            set => _payloadType = value;
        }
        public bool ShouldSerializePayloadType() => _payloadType.HasValue;
        public void ResetPayloadType() => _payloadType = null;

        /// <summary>
        /// TraderLogin, UserId and TraderId share one pattern: the getter maps absent to 0, and the
        /// setter always marks the field present.
        /// </summary>
        [ProtoMember(2, Name = "traderLogin")]
        public long TraderLogin
        {
            get => _traderLogin.GetValueOrDefault();
            set => _traderLogin = value;
        }
        public bool ShouldSerializeTraderLogin() => _traderLogin.HasValue;
        public void ResetTraderLogin() => _traderLogin = null;

        [ProtoMember(3, Name = "userId")]
        public long UserId
        {
            get => _userId.GetValueOrDefault();
            set => _userId = value;
        }
        public bool ShouldSerializeUserId() => _userId.HasValue;
        public void ResetUserId() => _userId = null;

        [ProtoMember(4, Name = "traderId")]
        public long TraderId
        {
            get => _traderId.GetValueOrDefault();
            set => _traderId = value;
        }
        public bool ShouldSerializeTraderId() => _traderId.HasValue;
        public void ResetTraderId() => _traderId = null;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        /// <summary>
        /// Only UserId carries a presence flag here; TraderLogin is passed as its value alone, 0
        /// when unset, and TraderId is not logged.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(UserId, ShouldSerializeUserId())
            .Property(TraderLogin);

    }
}
