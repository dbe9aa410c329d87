/*
 * Defines a protobuf-net request that carries a required region id, a required region name and a
 * repeated list of country ISO codes. The payload type falls back to
 * CID_MANAGER_UPDATE_REGION_GUI_SETTINGS_REQ while its nullable field is null. Log writes the code
 * list first, then the id and the name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerUpdateRegionGuiSettingsReq: IExtensible, IHasPayloadType, ILoggableProtoObject 
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCHPayloadType.CID_MANAGER_UPDATE_REGION_GUI_SETTINGS_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_UPDATE_REGION_GUI_SETTINGS_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required, so an id of 0 is still written to the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name="regionId")]
        public long RegionId { get; set; }
        /// <summary>
        /// The list is get-only and never null. Each code becomes one field 3 entry, and an empty
        /// list adds nothing.
        /// </summary>
        [ProtoMember(3, Name="countryIsoCode")]
        public List<string> CountryIsoCode { get; } = new List<string>();
        [ProtoMember(4, IsRequired = true, Name="regionName")]
        public string RegionName { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
        
        public void Log(IProtoLogBuilder protoLogger)
        {
            // The logging order differs from the field order, so the log shows the codes first.
            protoLogger.ListProperty((IList<string>)CountryIsoCode, nameof(CountryIsoCode))
                .Property(RegionId, nameof(RegionId))
                .Property(RegionName, nameof(RegionName));
        }
    }
}
