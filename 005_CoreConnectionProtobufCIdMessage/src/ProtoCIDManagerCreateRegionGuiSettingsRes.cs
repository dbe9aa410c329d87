/*
 * Defines a protobuf-net response that carries one required region id along with the optional
 * payload type. The payload type getter falls back to CID_MANAGER_CREATE_REGION_GUI_SETTINGS_RES
 * while unset, and the explicit interface member exposes it as a uint.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerCreateRegionGuiSettingsRes: IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCHPayloadType.CID_MANAGER_CREATE_REGION_GUI_SETTINGS_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_CREATE_REGION_GUI_SETTINGS_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// IsRequired makes protobuf-net write the id even when it is 0, so a zero id still appears
        /// on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name="regionId")]
        public long RegionId { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
        
        public void Log(IProtoLogBuilder protoLogger)
        {
            // Only the region id is logged. The payload type is left out.
            protoLogger.Property(RegionId, nameof(RegionId));
        }
    }
}
