/*
 * Response message returning one strategy provider, serialized with protobuf-net. Its layout, with
 * field 2 holding a required ProtoJMStrategyProvider, matches the by-login response. Only the
 * payload type fallback JM_MANAGER_GET_STRATEGY_PROVIDER_RES differs, so the payload type is the
 * one field that separates the two messages.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;


#pragma warning disable 1591
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [ProtoContract]
  public class ProtoJMManagerGetStrategyProviderRes : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.JM_MANAGER_GET_STRATEGY_PROVIDER_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get
      {
        ProtoCHPayloadType? payloadType = this.__pbn__PayloadType;
        // When unset this reads JM_MANAGER_GET_STRATEGY_PROVIDER_RES; ResetPayloadType returns the
        // property to that state and stops it being written.
        return !payloadType.HasValue ? ProtoCHPayloadType.JM_MANAGER_GET_STRATEGY_PROVIDER_RES : payloadType.GetValueOrDefault();
      }
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, Name = "strategyProvider", IsRequired = true)]
    public ProtoJMStrategyProvider StrategyProvider { get; set; }

    /// <summary>
    /// Hands the nested provider to the builder as a single property named StrategyProvider.
    /// </summary>
    public void Log(IProtoLogBuilder builder) => builder.Property<ProtoJMStrategyProvider>(this.StrategyProvider, "StrategyProvider");

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }
}
