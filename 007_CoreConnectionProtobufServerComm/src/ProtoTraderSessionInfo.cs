/*
 * Describes one trader session as a protobuf-net message. It has required unsigned session and
 * trader ids and a proxy id string, plus optional geo info and application type. TraderId here is
 * a ulong, while the other messages in this namespace use long for trader ids.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoTraderSessionInfo : IExtensible, ILoggableProtoObject
{
    private IExtension _extensionData;
    private string _applicationType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref _extensionData, createIfMissing);
    }

    [ProtoMember(1, IsRequired = true, Name = @"sessionId")]
    public ulong SessionId { get; set; }

    [ProtoMember(2, IsRequired = true, Name = @"traderId")]
    public ulong TraderId { get; set; }

    [ProtoMember(3, IsRequired = true, Name = @"proxyId")]
    public string ProxyId { get; set; }

    [ProtoMember(4, Name = @"geoInfo")]
    public ProtoGeoInfo GeoInfo { get; set; }

    /// <summary>
    /// Null-backed, so an unset value is omitted from the wire and reads as "", while an explicit
    /// "" is still written. Log passes ShouldSerializeApplicationType so the builder can tell the
    /// two apart.
    /// </summary>
    [ProtoMember(5, Name = @"applicationType")]
    [DefaultValue("")]
    public string ApplicationType
    {
        get { return _applicationType ?? ""; }
        set { _applicationType = value; }
    }

    public bool ShouldSerializeApplicationType()
    {
        return _applicationType != null;
    }

    public void ResetApplicationType()
    {
        _applicationType = null;
    }

    public void Log(IProtoLogBuilder builder)
    {
        builder.Property(ApplicationType, ShouldSerializeApplicationType(), "ApplicationType");
        // GeoInfo has no presence method; a null value reaches the builder unchanged.
        builder.Property(GeoInfo, "GeoInfo");
        builder.Property(ProxyId, "ProxyId");
        builder.Property(SessionId, "SessionId");
        builder.Property(TraderId, "TraderId");
    }
}
