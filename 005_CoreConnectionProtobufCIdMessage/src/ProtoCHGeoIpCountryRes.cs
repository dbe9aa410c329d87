/*
 * Defines the protobuf-net contract for a reply that maps an IP address to its continent and
 * country. The five data fields are required auto-properties with no nullable backing fields, so
 * they have no ShouldSerialize or Reset methods. Log therefore derives each presence flag from a
 * null check.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHGeoIpCountryRes : IExtensible, IHasPayloadType, ILoggableProtoObject
{
    private IExtension? __pbn__extensionData;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_GEO_IP_COUNTRY_RES)]
    public ProtoCHPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_GEO_IP_COUNTRY_RES; set => __pbn__PayloadType = value; }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// These strings start as null despite their non-nullable type, so on a locally built instance
    /// Log sees them as absent until they are assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"ipAddress", IsRequired = true)]
    public string IpAddress { get; set; } = null!;

    [global::ProtoBuf.ProtoMember(3, Name = @"continentCode", IsRequired = true)]
    public string ContinentCode { get; set; } = null!;

    [global::ProtoBuf.ProtoMember(4, Name = @"continentName", IsRequired = true)]
    public string ContinentName { get; set; } = null!;

    [global::ProtoBuf.ProtoMember(5, Name = @"countryIsoCode", IsRequired = true)]
    public string CountryIsoCode { get; set; } = null!;

    [global::ProtoBuf.ProtoMember(6, Name = @"countryName", IsRequired = true)]
    public string CountryName { get; set; } = null!;

    /// <summary>
    /// Casts the enum to its number; an unset value gives the number of CH_GEO_IP_COUNTRY_RES.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    public void Log(IProtoLogBuilder protoLogger)
    {
        // Since these fields lack ShouldSerialize methods, the flag passed is just whether the
        // value is non-null.
        protoLogger
            .Property(ContinentCode, ContinentCode is not null, nameof(ContinentCode))
            .Property(ContinentName, ContinentName is not null, nameof(ContinentName))
            .Property(CountryIsoCode, CountryIsoCode is not null, nameof(CountryIsoCode))
            .Property(IpAddress, IpAddress is not null, nameof(IpAddress));
    }
}
