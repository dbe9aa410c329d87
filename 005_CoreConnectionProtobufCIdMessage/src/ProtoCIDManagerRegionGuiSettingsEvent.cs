/*
 * Defines a protobuf-net event that pairs a required ProtoCIDAction with a required
 * ProtoRegionGuiSettings object. The payload type reads as CID_MANAGER_REGION_GUI_SETTINGS_EVENT
 * until it is assigned, and only after that is it serialized. Log writes the action followed by
 * the settings object.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerRegionGuiSettingsEvent: IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCHPayloadType.CID_MANAGER_REGION_GUI_SETTINGS_EVENT)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_REGION_GUI_SETTINGS_EVENT;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Being required, the action is written even when it holds its zero value.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name="action")]
        public ProtoCIDAction Action { get; set; }

        /// <summary>
        /// The settings object is a nested message held by reference. IsRequired marks it to be
        /// written on every serialization.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name="settings")]
        public ProtoRegionGuiSettings Settings { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
        
        public void Log(IProtoLogBuilder builder)
        {
            // The settings object is passed whole to the builder, which decides how to render it.
            builder.Property(Action, nameof(Action)).Property(Settings, nameof(Settings));
        }
    }
}
