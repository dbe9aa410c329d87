/*
 * Response message returning one strategy provider for a login lookup, serialized with
 * protobuf-net. Its single required field is a nested ProtoJMStrategyProvider message, which is
 * logged as a whole through the builder. The payload type falls back to
 * JM_MANAGER_GET_STRATEGY_PROVIDER_BY_LOGIN_RES when unset.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;


#pragma warning disable 1591
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [ProtoContract]
  public class ProtoJMManagerGetStrategyProviderByLoginRes : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.JM_MANAGER_GET_STRATEGY_PROVIDER_BY_LOGIN_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get
      {
        ProtoCHPayloadType? payloadType = this.__pbn__PayloadType;
        return !payloadType.HasValue ? ProtoCHPayloadType.JM_MANAGER_GET_STRATEGY_PROVIDER_BY_LOGIN_RES : payloadType.GetValueOrDefault();
      }
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    /// <summary>
    /// Has no initializer, so it is null on a fresh instance until assigned.
    /// </summary>
    [ProtoMember(2, Name = "strategyProvider", IsRequired = true)]
    public ProtoJMStrategyProvider StrategyProvider { get; set; }

    public void Log(IProtoLogBuilder builder) => builder.Property<ProtoJMStrategyProvider>(this.StrategyProvider, "StrategyProvider");

    /// <summary>
    /// Explicit interface member that returns the enum cast to uint for code that sees only
    /// IHasPayloadType.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }
}
