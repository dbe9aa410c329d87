/*
 * Defines the protobuf-net reply to an account execution-event unsubscribe. Its only mapped field
 * is the payload type, which falls back to the account-unsubscribe response constant when no value
 * was assigned.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHUnsubscribeAccountTradingExecutionEventsRes : IExtensible, IHasPayloadType
    {
        /// <summary>
        /// Holds fields read from the wire that no member maps, so they survive re-serialization.
        /// The store is created lazily on request.
        /// </summary>
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_UNSUBSCRIBE_ACCOUNT_TRADING_EXECUTION_EVENTS_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_UNSUBSCRIBE_ACCOUNT_TRADING_EXECUTION_EVENTS_RES; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
