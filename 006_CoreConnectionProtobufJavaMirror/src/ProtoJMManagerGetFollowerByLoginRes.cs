/*
 * Response message returning one follower record for a login lookup, serialized with protobuf-net.
 * The follower is a nested ProtoJMFollower message marked required, and Log hands the whole object
 * to the builder. The payload type reads JM_MANAGER_GET_FOLLOWER_BY_LOGIN_RES until it is
 * assigned.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;


#pragma warning disable 1591
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [ProtoContract]
  public class ProtoJMManagerGetFollowerByLoginRes : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.JM_MANAGER_GET_FOLLOWER_BY_LOGIN_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get
      {
        ProtoCHPayloadType? payloadType = this.__pbn__PayloadType;
        return !payloadType.HasValue ? ProtoCHPayloadType.JM_MANAGER_GET_FOLLOWER_BY_LOGIN_RES : payloadType.GetValueOrDefault();
      }
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    /// <summary>
    /// A plain auto-property with no initializer, so it is null on a fresh instance until a caller
    /// assigns a follower.
    /// </summary>
    [ProtoMember(2, Name = "follower", IsRequired = true)]
    public ProtoJMFollower Follower { get; set; }

    public void Log(IProtoLogBuilder builder) => builder.Property<ProtoJMFollower>(this.Follower, "Follower");

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }
}
