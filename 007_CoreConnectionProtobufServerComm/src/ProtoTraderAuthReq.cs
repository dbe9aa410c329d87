/*
 * Defines the trader authentication request message: a required login and password hash, plus
 * optional product, broker, plant, environment and application type strings. Each optional string
 * is backed by a nullable field that separates unset from empty. protobuf-net writes an optional
 * string only when its ShouldSerialize method returns true, and Log reports set flags alongside
 * values while passing the password hash through SecureProperty.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoTraderAuthReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;

    private ProtoCSPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_AUTH_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_AUTH_REQ;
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
    /// Marked Obsolete but still part of the contract as field 2, so it is still read from and
    /// written to the wire.
    /// </summary>
    private string __pbn__ProductId;

    [global::ProtoBuf.ProtoMember(2, Name = "productId")]
    [global::System.ComponentModel.DefaultValue("")]
    [Obsolete]
    public string ProductId
    {
      // Unset and reset both read back as an empty string; only ShouldSerializeProductId shows the
      // difference.
      get => __pbn__ProductId ?? "";
      set => __pbn__ProductId = value;
    }

    public bool ShouldSerializeProductId()
    {
      return __pbn__ProductId != null;
    }

    public void ResetProductId()
    {
      __pbn__ProductId = null;
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"login")]
    public long Login { get; set; }

    /// <summary>
    /// Required and a plain auto-property, so unlike the optional strings it has no empty-string
    /// fallback and may be null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"passwordHash")]
    public string PasswordHash { get; set; }

    private string __pbn__BrokerName;

    [global::ProtoBuf.ProtoMember(5, Name = "brokerName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string BrokerName
    {
      get => __pbn__BrokerName ?? "";
      set => __pbn__BrokerName = value;
    }

    public bool ShouldSerializeBrokerName()
    {
      return __pbn__BrokerName != null;
    }

    public void ResetBrokerName()
    {
      __pbn__BrokerName = null;
    }

    private string __pbn__PlantId;

    [global::ProtoBuf.ProtoMember(6, Name = "plantId")]
    [global::System.ComponentModel.DefaultValue("")]
    public string PlantId
    {
      get => __pbn__PlantId ?? "";
      set => __pbn__PlantId = value;
    }

    public bool ShouldSerializePlantId()
    {
      return __pbn__PlantId != null;
    }

    public void ResetPlantId()
    {
      __pbn__PlantId = null;
    }

    private string __pbn__Environment;

    [global::ProtoBuf.ProtoMember(7, Name = "environment")]
    [global::System.ComponentModel.DefaultValue("")]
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

    private string __pbn__ApplicationType;

    [global::ProtoBuf.ProtoMember(8, Name = "applicationType")]
    [global::System.ComponentModel.DefaultValue("")]
    public string ApplicationType
    {
      get => __pbn__ApplicationType ?? "";
      set => __pbn__ApplicationType = value;
    }

    public bool ShouldSerializeApplicationType()
    {
      return __pbn__ApplicationType != null;
    }

    public void ResetApplicationType()
    {
      __pbn__ApplicationType = null;
    }

    /// <summary>
    /// Casts the enum to uint for IHasPayloadType; when unset this is the PROTO_TRADER_AUTH_REQ
    /// value.
    /// </summary>
    uint IHasPayloadType.PayloadType
    {
      get { return (uint) PayloadType; }
    }

    /// <summary>
    /// Keeps unknown wire fields so they survive a read followed by a rewrite.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// ProductId is logged without its set flag, unlike the other optional strings, so an unset id
    /// is passed as an empty string.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
      // PasswordHash has no ShouldSerialize method, so a non-null check serves as its set flag for
      // SecureProperty.
      protoLogger
        .Property(BrokerName, ShouldSerializeBrokerName(), nameof(BrokerName))
        .Property(Login, nameof(Login))
        .Property(ProductId, nameof(ProductId))
        .Property(ApplicationType, ShouldSerializeApplicationType(), nameof(ApplicationType))
        .Property(Environment, ShouldSerializeEnvironment(), nameof(Environment))
        .Property(PlantId, ShouldSerializePlantId(), nameof(PlantId))
        .SecureProperty(PasswordHash, PasswordHash != null, nameof(PasswordHash));
    }
  }
}
