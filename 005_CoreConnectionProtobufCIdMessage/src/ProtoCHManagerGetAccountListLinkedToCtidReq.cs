/*
 * Request message carrying a single user id and asking for the trader accounts linked to it. Its
 * payload type falls back to the matching request constant when it is never assigned.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHManagerGetAccountListLinkedToCtidReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension _extensionData;
        private ProtoCHPayloadType? _payloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_GET_ACCOUNT_LIST_LINKED_TO_CTID_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => _payloadType ?? ProtoCHPayloadType.CH_MANAGER_GET_ACCOUNT_LIST_LINKED_TO_CTID_REQ;
            set => _payloadType = value;
        }
        public bool ShouldSerializePayloadType() => _payloadType.HasValue;
        public void ResetPayloadType() => _payloadType = null;

        /// <summary>
        /// Marked required and stored without a presence flag, so it is always written, as 0 if
        /// never assigned.
        /// </summary>
        [ProtoMember(2, Name = "userId", IsRequired = true)]
        public long UserId { get; set; }

        /// <summary>
        /// Casts the enum, including the fallback constant when unset, to its numeric value.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint) PayloadType;
        public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property(UserId);
    }
}
