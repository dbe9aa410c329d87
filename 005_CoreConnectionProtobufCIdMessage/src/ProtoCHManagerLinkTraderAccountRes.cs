/*
 * Defines the response to a link request, which carries nothing but its payload type in field 1.
 * It implements IHasPayloadType but not ILoggableProtoObject, so it has no Log method.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Extensions;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoBuf.ProtoContract()]
    public class ProtoCHManagerLinkTraderAccountRes : ProtoBuf.IExtensible, IHasPayloadType
    {
        private ProtoBuf.IExtension __pbn__extensionData;

        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// When unset, the getter answers with the link response value and field 1 is left out of
        /// the serialized message.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_LINK_TRADER_ACCOUNT_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_LINK_TRADER_ACCOUNT_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType()
            => __pbn__PayloadType != null;

        public void ResetPayloadType()
            => __pbn__PayloadType = null;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
