/*
 * Defines a protobuf-net response with no fields beyond the optional payload type, which reads as
 * CID_MANAGER_DELETE_REGION_GUI_SETTINGS_RES while unset. It implements IHasPayloadType but not
 * ILoggableProtoObject, so it has no Log method.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerDeleteRegionGuiSettingsRes: IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCHPayloadType.CID_MANAGER_DELETE_REGION_GUI_SETTINGS_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // When the field is unset, the getter returns the default without storing it, so
            // ShouldSerializePayloadType stays false and field 1 is not written.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_DELETE_REGION_GUI_SETTINGS_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
