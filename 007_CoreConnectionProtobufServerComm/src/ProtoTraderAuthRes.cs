/*
 * Defines the trader authentication response: a required server time offset and time zone, plus
 * optional environment, temporary password and live members. Their nullable backing fields
 * separate unset from false or empty. The payload type defaults to PROTO_TRADER_AUTH_RES, and Log
 * passes every field to the builder, routing TemporaryPassword through SecureProperty.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoTraderAuthRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;

    private ProtoCSPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_AUTH_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_AUTH_RES;
      set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType()
    {
      return __pbn__PayloadType != null;
    }

    public void ResetPayloadType()
    {
      __pbn__PayloadType = null;
    }

    /// <summary>
    /// Required, so it is written even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"serverTimeOffs")]
    public long ServerTimeOffs { get; set; }

    /// <summary>
    /// Required plain string with no empty fallback, so it stays null unless assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"serverTimeZone")]
    public string ServerTimeZone { get; set; }

    private string __pbn__Environment;

    /// <summary>
    /// Obsolete yet still serialized as field 4 whenever ShouldSerializeEnvironment is true.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name = "environment")]
    [global::System.ComponentModel.DefaultValue("")]
    [System.Obsolete]
    public string Environment
    {
      get => __pbn__Environment ?? "";
      set => __pbn__Environment = value;
    }

    public bool ShouldSerializeEnvironment()
    {
      return __pbn__Environment != null;
    }

    public void ResetEnvironment()
    {
      __pbn__Environment = null;
    }

    /// <summary>
    /// Null means not sent; the getter then reports false, the same as an explicit false, so only
    /// ShouldSerializeTemporaryPassword tells the two apart.
    /// </summary>
    private bool? __pbn__TemporaryPassword;

    [global::ProtoBuf.ProtoMember(5, Name = "temporaryPassword")]
    public bool TemporaryPassword
    {
      get => __pbn__TemporaryPassword ?? false;
      set => __pbn__TemporaryPassword = value;
    }

    public bool ShouldSerializeTemporaryPassword()
    {
      return __pbn__TemporaryPassword != null;
    }

    public void ResetTemporaryPassword()
    {
      __pbn__TemporaryPassword = null;
    }

    /// <summary>
    /// Same three states as TemporaryPassword: unset, true or false, with unset read as false.
    /// </summary>
    private bool? __pbn__Live;

    [global::ProtoBuf.ProtoMember(6, Name = "live")]
    public bool Live
    {
      get => __pbn__Live ?? false;
      set => __pbn__Live = value;
    }

    public bool ShouldSerializeLive()
    {
      return __pbn__Live != null;
    }

    public void ResetLive()
    {
      __pbn__Live = null;
    }

    uint IHasPayloadType.PayloadType
    {
      get { return (uint) PayloadType; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Only TemporaryPassword carries its set flag; Environment and Live are logged by value alone,
    /// so an unset Environment appears as an empty string and an unset Live as false.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
      protoLogger
        .Property(Environment, nameof(Environment))
        .Property(ServerTimeOffs, nameof(ServerTimeOffs))
        .Property(ServerTimeZone, nameof(ServerTimeZone))
        .Property(Live, nameof(Live))
        .SecureProperty(TemporaryPassword, ShouldSerializeTemporaryPassword(), nameof(TemporaryPassword));
    }
  }
}
