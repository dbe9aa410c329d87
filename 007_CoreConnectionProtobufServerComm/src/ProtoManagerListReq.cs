/*
 * Defines a protobuf-net request message whose only member is its payload type, defaulting to the
 * manager-list request constant and written only when explicitly set.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using Core.Connection.Protobuf.Common;
    using ProtoBuf;
    using System.ComponentModel;

    [ProtoContract]
    public class ProtoManagerListReq : IExtensible, IHasPayloadType
    {
        private IExtension extensionData;

        private ProtoCSPayloadType? payloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => this.payloadType ?? ProtoCSPayloadType.PROTO_MANAGER_LIST_REQ;
            set => this.payloadType = value;
        }

        /// <summary>
        /// Example: a freshly built instance reports PROTO_MANAGER_LIST_REQ yet returns false here,
        /// so it serializes with no fields at all.
        /// </summary>
        public bool ShouldSerializePayloadType() => this.payloadType.HasValue;

        public void ResetPayloadType() => this.payloadType = null;

        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;
    }
}
