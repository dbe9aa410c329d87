/*
 * Defines a protobuf-net response with no fields beyond the optional payload type, which reads as
 * CID_MANAGER_UPDATE_REGION_GUI_SETTINGS_RES while unset. It has no Log method.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerUpdateRegionGuiSettingsRes: IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCHPayloadType.CID_MANAGER_UPDATE_REGION_GUI_SETTINGS_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // The getter returns the default without storing it, so ShouldSerializePayloadType
            // stays false and field 1 is omitted until it is assigned.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_UPDATE_REGION_GUI_SETTINGS_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        
        /// <summary>
        /// The uint here is the numeric value of whatever the PayloadType getter returns, including
        /// the default when the field is unset.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
