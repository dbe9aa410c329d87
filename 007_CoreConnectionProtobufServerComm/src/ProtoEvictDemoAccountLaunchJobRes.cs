/*
 * Protobuf-net response message whose only field is its payload type tag, which generic code can
 * also read as a uint through IHasPayloadType.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;


namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract()]
    public class ProtoEvictDemoAccountLaunchJobRes : IExtensible, IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_EVICT_DEMO_ACCOUNT_LAUNCH_JOB_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_EVICT_DEMO_ACCOUNT_LAUNCH_JOB_RES;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// The explicit interface member casts the enum to uint, so code that handles messages by
        /// IHasPayloadType reads the same number that field 1 holds.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoCSPayloadType? __pbn__PayloadType;
    }
}
