/*
 * Defines the protobuf-net reply listing managers, holding a payload type that defaults to its own
 * response constant and a repeated field of manager entries. Log passes only the list to the
 * builder, discarding the builder returned by the call.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using Core.Connection.Protobuf.Common;
    using ProtoBuf;
    using System.Collections.Generic;
    using System.ComponentModel;

    [ProtoContract]
    public class ProtoManagerListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension extensionData;

        /// <summary>
        /// Nullable so an explicit value can be told apart from the default the getter supplies.
        /// </summary>
        private ProtoCSPayloadType? payloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => this.payloadType ?? ProtoCSPayloadType.PROTO_MANAGER_LIST_RES;
            set => this.payloadType = value;
        }

        public bool ShouldSerializePayloadType() => this.payloadType.HasValue;

        public void ResetPayloadType() => this.payloadType = null;

        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;

        /// <summary>
        /// Never null: created empty with the object, and deserialization adds entries to it.
        /// </summary>
        [ProtoMember(2, Name = "manager")]
        public List<ProtoManager> Manager { get; } = new List<ProtoManager>();

        /// <inheritdoc />
        public void Log(IProtoLogBuilder protoLogger)
        {
            _ = protoLogger.ListProperty(this.Manager, nameof(this.Manager));
        }
    }
}
