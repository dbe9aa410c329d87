/*
 * Defines the event that reports a trader account was linked. It carries a required
 * ProtoCHCtidProfile in field 3 and an optional trader login, previous user id and trader id in
 * fields 2, 4 and 5. Each optional long uses a nullable backing field: the getter reads 0 when
 * unset, ShouldSerialize reports whether it was assigned and Reset clears it. Log records all four
 * data fields, with presence flags for the optional ones.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Extensions;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoBuf.ProtoContract()]
    public class ProtoCHManagerTraderAccountLinkedEvent : ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private ProtoBuf.IExtension __pbn__extensionData;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_TRADER_ACCOUNT_LINKED_EVENT)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_TRADER_ACCOUNT_LINKED_EVENT;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType()
            => __pbn__PayloadType != null;

        public void ResetPayloadType()
            => __pbn__PayloadType = null;

        /// <summary>
        /// Example: after ResetTraderLogin the getter returns 0 and field 2 is omitted. After
        /// TraderLogin = 0 it still returns 0, but field 2 is written.
        /// </summary>
        private long? __pbn__TraderLogin;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"traderLogin")]
        public long TraderLogin
        {
            get => __pbn__TraderLogin ?? default;
            set => __pbn__TraderLogin = value;
        }

        public bool ShouldSerializeTraderLogin()
            => __pbn__TraderLogin != null;

        public void ResetTraderLogin()
            => __pbn__TraderLogin = null;

        /// <summary>
        /// The only required data field. It has no fallback, so it reads as null until assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"profile")]
        public ProtoCHCtidProfile Profile { get; set; }

        private long? __pbn__PreviousUserId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"previousUserId")]
        public long PreviousUserId
        {
            get => __pbn__PreviousUserId ?? default;
            set => __pbn__PreviousUserId = value;
        }

        public bool ShouldSerializePreviousUserId()
            => __pbn__PreviousUserId != null;

        public void ResetPreviousUserId()
            => __pbn__PreviousUserId = null;

        private long? __pbn__TraderId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"traderId")]
        public long TraderId
        {
            get => __pbn__TraderId ?? default;
            set => __pbn__TraderId = value;
        }

        public bool ShouldSerializeTraderId()
            => __pbn__TraderId != null;

        public void ResetTraderId()
            => __pbn__TraderId = null;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        /// <summary>
        /// Profile is logged as one nested object without a presence flag, matching its required
        /// status. The three optional ids each carry their ShouldSerialize result.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
            => protoLogger
                .Property(PreviousUserId, ShouldSerializePreviousUserId(), nameof(PreviousUserId))
                .Property(TraderLogin, ShouldSerializeTraderLogin(), nameof(TraderLogin))
                .Property(Profile, nameof(Profile))
                .Property(TraderId, ShouldSerializeTraderId(), nameof(TraderId));
    }
}
