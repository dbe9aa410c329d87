/*
 * Defines a protobuf-net request with no fields other than the optional payload type, which reads
 * as CID_MANAGER_REGION_GUI_SETTINGS_LIST_REQ while unset. It does not implement
 * ILoggableProtoObject.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerRegionGuiSettingsListReq: IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCHPayloadType.CID_MANAGER_REGION_GUI_SETTINGS_LIST_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // The getter fills in the default without storing it, so ShouldSerializePayloadType
            // stays false and an unassigned instance writes no fields.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_REGION_GUI_SETTINGS_LIST_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
