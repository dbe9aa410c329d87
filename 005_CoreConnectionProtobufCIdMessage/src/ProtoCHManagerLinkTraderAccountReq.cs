/*
 * Defines the request a manager sends to link a trader account to a user; only the new user id in
 * field 2 is required. The previous user id, mirroring flag, broker name, trader login and trader
 * id are optional. Each has a nullable backing field, a getter that falls back to 0, false or "",
 * and ShouldSerialize and Reset methods that track and clear presence. Log records every field and
 * passes the presence flag for each optional one.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Extensions;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoBuf.ProtoContract()]
    public class ProtoCHManagerLinkTraderAccountReq : ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private ProtoBuf.IExtension __pbn__extensionData;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_LINK_TRADER_ACCOUNT_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_LINK_TRADER_ACCOUNT_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType()
            => __pbn__PayloadType != null;

        public void ResetPayloadType()
            => __pbn__PayloadType = null;

        /// <summary>
        /// Required and always written, so a value of 0 still appears on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"newUserId")]
        public long NewUserId { get; set; }

        /// <summary>
        /// Unset and set-to-zero both read as 0 here; only ShouldSerializePreviousUserId tells them
        /// apart.
        /// </summary>
        private long? __pbn__PreviousUserId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"previousUserId")]
        public long PreviousUserId
        {
            get => __pbn__PreviousUserId ?? default;
            set => __pbn__PreviousUserId = value;
        }

        public bool ShouldSerializePreviousUserId()
            => __pbn__PreviousUserId != null;

        public void ResetPreviousUserId()
            => __pbn__PreviousUserId = null;

        /// <summary>
        /// Marked Obsolete, so code outside an obsolete context that references ForceStopMirroring
        /// gets a compiler warning. It is still serialized as field 4 and logged whenever it was
        /// assigned.
        /// </summary>
        private bool? __pbn__ForceStopMirroring;
        [Obsolete]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"forceStopMirroring")]
        public bool ForceStopMirroring
        {
            // Reads false when never assigned. Assigning false explicitly still makes field 4
            // serialize.
            get => __pbn__ForceStopMirroring ?? default;
            set => __pbn__ForceStopMirroring = value;
        }

        public bool ShouldSerializeForceStopMirroring()
            => __pbn__ForceStopMirroring != null;

        public void ResetForceStopMirroring()
            => __pbn__ForceStopMirroring = null;

        private string __pbn__BrokerName;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"brokerName"), DefaultValue("")]
        public string BrokerName
        {
            get => __pbn__BrokerName ?? "";
            set => __pbn__BrokerName = value;
        }

        public bool ShouldSerializeBrokerName()
            => __pbn__BrokerName != null;

        public void ResetBrokerName()
            => __pbn__BrokerName = null;

        private long? __pbn__TraderLogin;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"traderLogin")]
        public long TraderLogin
        {
            get => __pbn__TraderLogin ?? default;
            set => __pbn__TraderLogin = value;
        }

        public bool ShouldSerializeTraderLogin()
            => __pbn__TraderLogin != null;

        public void ResetTraderLogin()
            => __pbn__TraderLogin = null;

        private long? __pbn__TraderId;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"traderId")]
        public long TraderId
        {
            get => __pbn__TraderId ?? default;
            set => __pbn__TraderId = value;
        }

        public bool ShouldSerializeTraderId()
            => __pbn__TraderId != null;

        public void ResetTraderId()
            => __pbn__TraderId = null;

        /// <summary>
        /// Passes each optional field's ShouldSerialize result alongside its value. NewUserId is
        /// logged without a flag because it is the required field.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
            => builder
                .Property(BrokerName, ShouldSerializeBrokerName(), nameof(BrokerName))
                .Property(ForceStopMirroring, ShouldSerializeForceStopMirroring(), nameof(ForceStopMirroring))
                .Property(NewUserId, nameof(NewUserId))
                .Property(PreviousUserId, ShouldSerializePreviousUserId(), nameof(PreviousUserId))
                .Property(TraderId, ShouldSerializeTraderId(), nameof(TraderId))
                .Property(TraderLogin, ShouldSerializeTraderLogin(), nameof(TraderLogin));

        /// <summary>
        /// Yields the link request number when PayloadType was never assigned.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
