/*
 * Defines a protobuf-net response that holds a repeated list of ProtoCIDcTIDRegion entries under
 * field 2. The payload type reads as CID_MANAGER_GET_CTID_REGION_LIST_RES while its nullable field
 * is unset. Log writes the list of regions, and the explicit interface member exposes the type
 * number.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerGetcTIDRegionListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCHPayloadType.CID_MANAGER_GET_CTID_REGION_LIST_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_GET_CTID_REGION_LIST_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// The list is get-only and created with the object, so it is never null. Reading appends
        /// one element for each field 2 entry, and an empty list writes nothing for field 2.
        /// </summary>
        [ProtoMember(2, Name="regions")]
        public List<ProtoCIDcTIDRegion> Regions { get; } = new List<ProtoCIDcTIDRegion>();
        
        public void Log(IProtoLogBuilder builder)
        {
            // The list is handed over as IList<ProtoCIDcTIDRegion>.
            builder.ListProperty((IList<ProtoCIDcTIDRegion>)Regions, nameof(Regions));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
