/*
 * Defines a protobuf-net request that carries a broker name, a region name and a repeated list of
 * country ISO codes. The payload type works as in the other messages: a nullable field where null
 * means unset, and a getter that falls back to CID_MANAGER_CREATE_REGION_GUI_SETTINGS_REQ. Log
 * writes the broker name, the code list and the region name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerCreateRegionGuiSettingsReq: IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Field 1 is written only after a value has been assigned, because
        /// ShouldSerializePayloadType tests the backing field and not the value the getter returns.
        /// </summary>
        [ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCHPayloadType.CID_MANAGER_CREATE_REGION_GUI_SETTINGS_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_CREATE_REGION_GUI_SETTINGS_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name="brokerName")]
        public string BrokerName { get; set; }
        /// <summary>
        /// The list is get-only and created with the object, so it is never null. Callers fill it
        /// in place. An empty list writes no field 3 entries, and each code becomes one repeated
        /// entry.
        /// </summary>
        [ProtoMember(3, Name="countryIsoCode")]
        public List<string> CountryIsoCode { get; } = new List<string>();
        [ProtoMember(4, IsRequired = true, Name="regionName")]
        public string RegionName { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
        
        public void Log(IProtoLogBuilder protoLogger)
        {
            // The list is passed as IList<string> to ListProperty. Required fields are logged
            // without a set flag.
            protoLogger.Property(BrokerName, nameof(BrokerName))
                .ListProperty((IList<string>)CountryIsoCode, nameof(CountryIsoCode))
                .Property(RegionName, nameof(RegionName));
        }
    }
}
