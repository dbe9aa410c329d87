/*
 * Defines a protobuf-net response carrying two required fee amounts and an optional MoneyDigits
 * value. The payload type defaults to JM_GET_UNREALIZED_FEED_RES. The optional fields use nullable
 * backing values with ShouldSerialize and Reset methods to track presence. Log reports the three
 * values, and the explicit IHasPayloadType member reports the code.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoJMGetUnrealizedFeeRes : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IHasPayloadType
  {
    /// <summary>
    /// Keeps unknown fields from the wire so a decode and re-encode keeps them. It is created
    /// lazily by protobuf-net.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCHPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_UNREALIZED_FEED_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_UNREALIZED_FEED_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
  
    /// <summary>
    /// Both fee fields are required. They are always written, and an unassigned value reads and
    /// sends as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"unrealizedPerformanceFee")]
    public long UnrealizedPerformanceFee { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"unrealizedManagementFee")]
    public long UnrealizedManagementFee { get; set; }

    private uint? __pbn__MoneyDigits;

    [global::ProtoBuf.ProtoMember(4, Name=@"moneyDigits")]
    public uint MoneyDigits
    {
      // Absent and explicit 0 both read as 0. ShouldSerializeMoneyDigits reports whether field 4
      // was actually present or assigned, and ResetMoneyDigits removes it from output.
      get => __pbn__MoneyDigits ?? default(uint);
      set => __pbn__MoneyDigits = value;
    }
    public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
    public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

    public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      // Logged in alphabetical order of name. Only MoneyDigits passes a presence flag, since the
      // two fees are required.
      builder
        .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
        .Property(UnrealizedManagementFee, nameof(UnrealizedManagementFee))
        .Property(UnrealizedPerformanceFee, nameof(UnrealizedPerformanceFee))

        ;
    }

    /// <summary>
    /// Exposes PayloadType as uint, and an unset field yields JM_GET_UNREALIZED_FEED_RES through
    /// the getter fallback.
    /// </summary>
    uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType { get => (uint)PayloadType; }
  }
}
