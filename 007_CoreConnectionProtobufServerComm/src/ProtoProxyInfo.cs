/*
 * Pairs a required proxy id string with optional geo info as a protobuf-net message. GeoInfo is a
 * plain auto-property with no presence method, so a null GeoInfo is left off the wire and is
 * handed to Log as it is.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoProxyInfo: IExtensible, ILoggableProtoObject
{
    private IExtension _extensionData;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref _extensionData, createIfMissing);
    }

    [ProtoMember(1, IsRequired = true, Name = @"proxyId")]
    public string ProxyId { get; set; }

    [ProtoMember(2, Name = @"geoInfo")]
    public ProtoGeoInfo GeoInfo { get; set; }

    public void Log(IProtoLogBuilder builder)
    {
        builder.Property(GeoInfo, "GeoInfo");
        builder.Property(ProxyId, "ProxyId");
    }
}
