/*
 * Describes GUI settings for one region as a protobuf message: a required id, broker name and
 * region name, a repeated list of country ISO codes, and an optional default-region flag. Log
 * reports each member and passes whether the flag was set.
 */
using System.Collections.Generic;

using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoRegionGuiSettings : global::ProtoBuf.IExtensible, ILoggableProtoObject
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"regionId")]
        public long RegionId { get; set; }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"brokerName")]
        public string BrokerName { get; set; }
        /// <summary>
        /// Created up front and getter-only, so it is never null. Each code is a separate repeated
        /// string element of field 3, and duplicates are kept as added.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"countryIsoCode")]
        public List<string> CountryIsoCode { get; } = new List<string>();
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"regionName")]
        public string RegionName { get; set; }
        /// <summary>
        /// When unset it reads false and field 5 is omitted, so ShouldSerializeDefaultRegion() is
        /// what identifies a region explicitly marked non-default.
        /// </summary>
        private bool? __pbn__DefaultRegion;
        [global::ProtoBuf.ProtoMember(5, Name = @"defaultRegion")]
        public bool DefaultRegion
        {
            get { return __pbn__DefaultRegion.GetValueOrDefault(); }
            set { __pbn__DefaultRegion = value; }
        }
        public bool ShouldSerializeDefaultRegion() => __pbn__DefaultRegion != null;
        public void ResetDefaultRegion() => __pbn__DefaultRegion = null;

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(BrokerName, nameof(BrokerName))
                .ListProperty(CountryIsoCode, nameof(CountryIsoCode))
                .Property(DefaultRegion, ShouldSerializeDefaultRegion(), nameof(DefaultRegion))
                .Property(RegionId, nameof(RegionId))
                .Property(RegionName, nameof(RegionName));
        }
    }
}
