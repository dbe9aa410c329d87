/*
 * Protobuf-net request message whose only field is its payload type tag, so an instance carries no
 * other data.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;


namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract()]
    public class ProtoEvictDemoAccountLaunchJobReq : IExtensible, IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_EVICT_DEMO_ACCOUNT_LAUNCH_JOB_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // An unset read falls back to the request constant, but ShouldSerializePayloadType
            // stays false, so protobuf-net leaves field 1 off the wire until a value has been
            // assigned.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_EVICT_DEMO_ACCOUNT_LAUNCH_JOB_REQ;
            set => __pbn__PayloadType = value;
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoCSPayloadType? __pbn__PayloadType;
    }
}
