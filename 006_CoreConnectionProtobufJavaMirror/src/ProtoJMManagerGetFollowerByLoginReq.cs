/*
 * Request message that looks up a follower by trader login, serialized with protobuf-net.
 * TraderLogin is required and always written, even when 0. The payload type is optional: it reads
 * JM_MANAGER_GET_FOLLOWER_BY_LOGIN_REQ until assigned and is written only after assignment. Only
 * TraderLogin is logged.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;


#pragma warning disable 1591
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [ProtoContract]
  public class ProtoJMManagerGetFollowerByLoginReq : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.JM_MANAGER_GET_FOLLOWER_BY_LOGIN_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get
      {
        ProtoCHPayloadType? payloadType = this.__pbn__PayloadType;
        return !payloadType.HasValue ? ProtoCHPayloadType.JM_MANAGER_GET_FOLLOWER_BY_LOGIN_REQ : payloadType.GetValueOrDefault();
      }
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    /// <summary>
    /// Clears the backing field, so the getter falls back to the default and the field is no longer
    /// written.
    /// </summary>
    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, Name = "traderLogin", IsRequired = true)]
    public long TraderLogin { get; set; }

    public void Log(IProtoLogBuilder builder) => builder.Property<long>(this.TraderLogin, "TraderLogin");

    /// <summary>
    /// Explicit interface member, visible only through IHasPayloadType, that returns the enum
    /// payload type cast to uint.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }
}
