/*
 * Defines a request and a response for plant status lists. The request carries any number of plant
 * ids and the response any number of ProtoJMPlantStatus entries. Both lists are created with the
 * object and have no setter, so they are never null and callers fill them with Add. Each type logs
 * its list through ListProperty and exposes its payload type as a uint through IHasPayloadType.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using ProtoBuf;
// ReSharper disable InconsistentNaming
// ReSharper disable ArrangeAccessorOwnerBody

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMPlantStatusListReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }


        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_PLANT_STATUS_LIST_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_PLANT_STATUS_LIST_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Repeated field 2. An empty list writes nothing, and on read protobuf-net appends each
        /// received id to this existing instance rather than replacing it.
        /// </summary>
        [ProtoMember(2, Name = @"plantId")]
        public List<string> PlantId { get; } = new List<string>();

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .ListProperty(PlantId, "PlantId");
        }
    }

    [ProtoContract]
    public class ProtoJMPlantStatusListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }


        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_PLANT_STATUS_LIST_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // Same fallback as the request: an unset field 1 reads as JM_PLANT_STATUS_LIST_RES but
            // is not written.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_PLANT_STATUS_LIST_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Each element is a nested ProtoJMPlantStatus message. The list starts empty, so a
        /// response with no statuses still yields an empty list, not null.
        /// </summary>
        [ProtoMember(2, Name = @"plantStatus")]
        public List<ProtoJMPlantStatus> PlantStatus { get; } = new List<ProtoJMPlantStatus>();

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .ListProperty(PlantStatus, "PlantStatus");
        }
    }
}
