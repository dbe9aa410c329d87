/*
 * Request message for stored GUI settings, identified by broker name and settings type with an
 * optional region id, laid out for protobuf-net. The payload type and region id use nullable
 * backing fields so that presence is tracked apart from value, and Log reports the region's
 * presence flag with it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerGuiSettingsReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;
        private long? __pbn__RegionId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #region ProtoMember definitions

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_MANAGER_GUI_SETTINGS_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_GUI_SETTINGS_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = @"brokerName", IsRequired = true)]
        public string BrokerName { get; set; }

        [ProtoMember(3, Name = @"settingsType", IsRequired = true)]
        public ProtoCIDGuiSettingsType SettingsType { get; set; }

        [ProtoMember(4, Name = @"regionId")]
        public long RegionId
        {
            // Returns 0 when unset, so 0 alone does not tell whether a region was given;
            // ShouldSerializeRegionId holds that distinction.
            get => __pbn__RegionId.GetValueOrDefault();
            set => __pbn__RegionId = value;
        }

        public bool ShouldSerializeRegionId() => __pbn__RegionId != null;
        /// <summary>
        /// Clearing to null makes protobuf-net omit tag 4 and the getter read 0 again.
        /// </summary>
        public void ResetRegionId() => __pbn__RegionId = default(long?);

        #endregion ProtoMember definitions

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
        public void Log(IProtoLogBuilder protoLogger)
        {
            // Hands the presence flag in with RegionId, because the value alone is 0 both when
            // unset and when explicitly zero.
            protoLogger.Property(BrokerName, nameof(BrokerName))
                .Property(RegionId, ShouldSerializeRegionId(), nameof(RegionId))
                .Property(SettingsType, nameof(SettingsType));
        }
    }
}
