/*
 * Request message that sets the send-own-statement flag for one strategy follower, serialized with
 * protobuf-net. Both data fields are required plain properties, so they are always written. Only
 * the payload type is optional; it reads JM_CHANGE_SEND_OWN_STATEMENT_REQ when unset and is
 * written only after it has been assigned.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;


#pragma warning disable 1591
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [ProtoContract]
  public class ProtoJMChangeSendOwnStatementReq : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.JM_CHANGE_SEND_OWN_STATEMENT_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get
      {
        ProtoCHPayloadType? payloadType = this.__pbn__PayloadType;
        return !payloadType.HasValue ? ProtoCHPayloadType.JM_CHANGE_SEND_OWN_STATEMENT_REQ : payloadType.GetValueOrDefault();
      }
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, Name = "strategyFollowerId", IsRequired = true)]
    public long StrategyFollowerId { get; set; }

    /// <summary>
    /// Required, so an explicit false is still written on the wire instead of being left out as a
    /// default.
    /// </summary>
    [ProtoMember(3, Name = "sendOwnStatement", IsRequired = true)]
    public bool SendOwnStatement { get; set; }

    /// <summary>
    /// Explicit interface member: code that holds only an IHasPayloadType gets the enum value cast
    /// to uint.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

    public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property<long>(this.StrategyFollowerId, "StrategyFollowerId").Property<bool>(this.SendOwnStatement, "SendOwnStatement");
  }
}
