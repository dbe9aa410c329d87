/*
 * Defines the protobuf-net message asking for a sub account to be created for a trader. It carries
 * the trader id, a deposit, a strategy provider name and an optional NewWay flag. Nullable backing
 * fields let the class tell a field that was never set from one holding its default value. The
 * ShouldSerialize methods pass that to the serializer, so unset optional fields stay off the wire.
 * The payload type falls back to the create-sub-account request constant, and the explicit
 * IHasPayloadType member reports it as a uint for code that handles messages by number.
 */
using Core.Framework.Extension;
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCreateSubAccountReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        #region IExtended implementation
        /// <summary>
        /// Holds fields read from the wire that this contract does not declare, so protobuf-net can
        /// keep them through a round trip.
        /// </summary>
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        #endregion

        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_CREATE_SUB_ACCOUNT_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get
            {
                var value = __pbn__PayloadType;
                // When unset, the getter returns the request constant, so a freshly built request
                // still identifies itself. Only an explicit assignment makes
                // ShouldSerializePayloadType true.
                return value != null ? value.GetValueOrDefault() : ProtoCSPayloadType.PROTO_CREATE_SUB_ACCOUNT_REQ;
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
        /// Required, so it is written on every serialization, even when it is zero.
        /// </summary>
        [ProtoMember(2, Name = "traderId", IsRequired = true)]
        public long TraderId { get; set; }

        [ProtoMember(3, Name = "deposit", IsRequired = true)]
        public ulong Deposit { get; set; }

        [ProtoMember(4, Name = "strategyProviderName", IsRequired = true)]
        public string StrategyProviderName { get; set; }

        private bool? __pbn__NewWay;
        [ProtoMember(5, Name = "newWay")]
        public bool NewWay
        {
            // Reads false when unset; only ShouldSerializeNewWay tells that apart from an explicit
            // false.
            get { return __pbn__NewWay ?? default(bool); }
            set { __pbn__NewWay = value; }
        }
        public bool ShouldSerializeNewWay()
        {
            return __pbn__NewWay != null;
        }
        public void ResetNewWay()
        {
            __pbn__NewWay = null;
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // The optional flag is logged together with its presence test, while the required
            // fields are logged alone.
            protoLogger
                .Property(TraderId, "TraderId")
                .Property(Deposit, "Deposit")
                .Property(StrategyProviderName, "StrategyProviderName")
                .Property(NewWay, ShouldSerializeNewWay(), "NewWay");
        }
    }
}
