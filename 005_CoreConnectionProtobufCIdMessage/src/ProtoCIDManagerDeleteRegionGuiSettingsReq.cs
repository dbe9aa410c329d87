/*
 * Defines a protobuf-net request that names a region by its required id. The payload type is
 * stored nullable: it reads as CID_MANAGER_DELETE_REGION_GUI_SETTINGS_REQ until set and is
 * serialized only after assignment. The explicit interface member turns it into a uint for callers
 * that hold only IHasPayloadType.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerDeleteRegionGuiSettingsReq: IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCHPayloadType.CID_MANAGER_DELETE_REGION_GUI_SETTINGS_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_DELETE_REGION_GUI_SETTINGS_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Because the member is required, an id of 0 is still written rather than skipped as a
        /// default.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name="regionId")]
        public long RegionId { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
        
        public void Log(IProtoLogBuilder protoLogger)
        {
            // Logs the region id alone.
            protoLogger.Property(RegionId, nameof(RegionId));
        }
    }
}
