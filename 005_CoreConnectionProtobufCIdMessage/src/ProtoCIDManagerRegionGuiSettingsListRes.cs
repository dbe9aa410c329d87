/*
 * Defines a protobuf-net response that carries a repeated list of ProtoRegionGuiSettings under
 * field 2. Its payload type reads as CID_MANAGER_REGION_GUI_SETTINGS_LIST_RES until it is set. Log
 * writes the list, and the explicit interface member gives the payload type as a uint.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerRegionGuiSettingsListRes: IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCHPayloadType.CID_MANAGER_REGION_GUI_SETTINGS_LIST_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_REGION_GUI_SETTINGS_LIST_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// The list is created with the object and has no setter, so callers and the deserializer
        /// add to this same instance. With zero entries, no field 2 data is written.
        /// </summary>
        [ProtoMember(2, Name="settings")]
        public List<ProtoRegionGuiSettings> Settings { get; } = new List<ProtoRegionGuiSettings>();
        
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
        
        public void Log(IProtoLogBuilder protoLogger)
        {
            // The list is passed as IList<ProtoRegionGuiSettings>, and the payload type is not
            // logged.
            protoLogger.ListProperty((IList<ProtoRegionGuiSettings>)Settings, nameof(Settings));
        }
    }
}
