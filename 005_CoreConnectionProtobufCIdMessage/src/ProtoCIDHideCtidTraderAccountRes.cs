/*
 * Reply message with no data fields. Its only content is the payload-type tag, which reads as
 * CID_HIDE_CTID_TRADER_ACCOUNT_RES when unset.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages {
    [ProtoContract]
    public class ProtoCIDHideCtidTraderAccountRes : IExtensible, IHasPayloadType {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_HIDE_CTID_TRADER_ACCOUNT_RES)]
        public ProtoCHPayloadType PayloadType {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_HIDE_CTID_TRADER_ACCOUNT_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        /// <summary>
        /// Casts the enum to uint for callers that see the message only as IHasPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        /// <summary>
        /// Null means field 1 was never set: the getter falls back to the default, and
        /// ShouldSerializePayloadType returns false.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
