/*
 * Defines the protobuf-net request that submits trader feedback: a required type and text, plus
 * optional version and channel strings. The optional strings keep a null backing value for "not
 * assigned". Their getters return "" in that case, their ShouldSerialize methods tell protobuf-net
 * whether to write them, and their Reset methods clear them.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;
namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract]
  public class ProtoSubmitTraderFeedbackReq : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;
    private string __pbn__Version;
    private string __pbn__Channel;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    [ProtoMember(1, Name="payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_SUBMIT_TRADER_FEEDBACK_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SUBMIT_TRADER_FEEDBACK_REQ;
      set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCSPayloadType?();

    [ProtoMember(2, Name="feedbackType", IsRequired=true)]
    public ProtoFeedbackType FeedbackType { get; set; } = ProtoFeedbackType.POSITIVE;
    
    /// <summary>
    /// Null until assigned; unlike Version and Channel, there is no fallback to "".
    /// </summary>
    [ProtoMember(3, Name="feedback", IsRequired=true)]
    public string Feedback { get; set; }
    
    /// <summary>
    /// An explicit "" and an unassigned value both read as "", but only the explicit one makes
    /// ShouldSerializeVersion return true.
    /// </summary>
    [ProtoMember(4, Name="version")]
    [DefaultValue("")]
    public string Version
    {
      get => this.__pbn__Version ?? "";
      set => this.__pbn__Version = value;
    }

    public bool ShouldSerializeVersion() => this.__pbn__Version != null;

    public void ResetVersion() => this.__pbn__Version = (string) null;
    
    [ProtoMember(5, Name="channel")]
    [DefaultValue("")]
    public string Channel
    {
      get => this.__pbn__Channel ?? "";
      set => this.__pbn__Channel = value;
    }

    public bool ShouldSerializeChannel() => this.__pbn__Channel != null;

    public void ResetChannel() => this.__pbn__Channel = (string) null;

    /// <summary>
    /// Feedback text and type are logged with the overload that has no assignment flag because they
    /// are required; the optional strings pass their ShouldSerialize results.
    /// </summary>
    public void Log(IProtoLogBuilder builder)
    {
      builder.Property(this.Channel, this.ShouldSerializeChannel(), "Channel");
      builder.Property(this.Feedback, "Feedback");
      builder.Property(this.FeedbackType, "FeedbackType");
      builder.Property(this.Version, this.ShouldSerializeVersion(), "Version");
    }

    /// <summary>
    /// The checked cast throws OverflowException if the enum value is negative.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked ((uint) this.PayloadType);
  }
}
