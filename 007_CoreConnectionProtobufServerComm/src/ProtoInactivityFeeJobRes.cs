/*
 * Protobuf-net response message that holds only its payload type tag, defaulting to the response
 * constant so a freshly deserialised instance still reports its own type.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;


namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract()]
    public class ProtoInactivityFeeJobRes : IExtensible, IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_INACTIVITY_FEE_JOB_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_INACTIVITY_FEE_JOB_RES;
            set => __pbn__PayloadType = value;
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>
        /// Clearing the backing field makes the getter return the default constant again and stops
        /// field 1 from being written on the next serialisation.
        /// </summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoCSPayloadType? __pbn__PayloadType;
    }
}
