/*
 * A protobuf-net response tagged PROTO_LIGHT_GROUP_LIST_RES that carries a list of ProtoLightGroup
 * entries and hands that list to the log builder as a list property.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoLightGroupListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_LIGHT_GROUP_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            // An unset field reads as PROTO_LIGHT_GROUP_LIST_RES, and the uint cast near the end
            // of the class depends on this fallback.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_LIGHT_GROUP_LIST_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// The list has no setter and is created with the object, so it is never null. Decoding
        /// adds entries to it, and an empty list writes no bytes for field 2.
        /// </summary>
        [ProtoMember(2, Name = "lightGroup", IsRequired = false)]
        public List<ProtoLightGroup> LightGroup { get; } = new List<ProtoLightGroup>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // The whole list is logged under the name LightGroup.
            protoLogger.ListProperty(LightGroup, nameof(LightGroup));
        }
    }
}
