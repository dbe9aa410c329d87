/*
 * Request message that stores new GUI settings bytes for a broker name and settings type, laid out
 * for protobuf-net. Along with the bytes it carries the version the sender had, in required tag 5,
 * and an optional region id in tag 6 whose nullable backing field tracks presence. Log writes
 * every body field, giving the region's presence flag alongside its value.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerUpdateGuiSettingsReq: IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;
        private long? __pbn__RegionId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #region ProtoMember definitions

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_MANAGER_UPDATE_GUI_SETTINGS_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_UPDATE_GUI_SETTINGS_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = @"brokerName", IsRequired = true)]
        public string BrokerName { get; set; }

        [ProtoMember(3, Name = @"settingsType", IsRequired = true)]
        public ProtoCIDGuiSettingsType SettingsType { get; set; }

        [ProtoMember(4, Name = @"guiSettings", IsRequired = true)]
        public byte[] GuiSettings { get; set; }

        /// <summary>
        /// Required like tags 2 to 4; it has no fallback in its getter, so an unassigned value
        /// reads as null.
        /// </summary>
        [ProtoMember(5, Name = @"oldVersion", IsRequired = true)]
        public string OldVersion { get; set; }

        [ProtoMember(6, Name = @"regionId")]
        public long RegionId
        {
            // Yields 0 when no region was set; an explicit 0 reads the same, but then
            // ShouldSerializeRegionId is true and tag 6 is written.
            get => __pbn__RegionId.GetValueOrDefault();
            set => __pbn__RegionId = value;
        }

        public bool ShouldSerializeRegionId() => __pbn__RegionId != null;
        public void ResetRegionId() => __pbn__RegionId = default(long?);

        #endregion ProtoMember definitions

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(BrokerName, nameof(BrokerName))
                .Property(GuiSettings, nameof(GuiSettings))
                .Property(OldVersion, nameof(OldVersion))
                .Property(RegionId, ShouldSerializeRegionId(), nameof(RegionId))
                .Property(SettingsType, nameof(SettingsType));
        }
    }
}
