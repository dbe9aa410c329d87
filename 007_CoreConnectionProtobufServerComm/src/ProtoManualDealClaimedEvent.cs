/*
 * Defines the protobuf-net event that names a deal together with a manager's id and login, all
 * three required. PayloadType falls back to PROTO_MANUAL_DEAL_CLAIMED_EVENT when unset.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract()]
    public class ProtoManualDealClaimedEvent : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_MANUAL_DEAL_CLAIMED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANUAL_DEAL_CLAIMED_EVENT;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"dealId", IsRequired = true)]
        public long DealId { get; set; }

        [ProtoMember(3, Name = @"managerId", IsRequired = true)]
        public long ManagerId { get; set; }

        /// <summary>
        /// Typed long like ManagerId, so the login travels as a number rather than text.
        /// </summary>
        [ProtoMember(4, Name = @"managerLogin", IsRequired = true)]
        public long ManagerLogin { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Logs the three required fields without presence flags, since they have no nullable
        /// backing field and are always written.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property(DealId, nameof(DealId)).Property(ManagerId, nameof(ManagerId)).Property(ManagerLogin, nameof(ManagerLogin));
    }
}
