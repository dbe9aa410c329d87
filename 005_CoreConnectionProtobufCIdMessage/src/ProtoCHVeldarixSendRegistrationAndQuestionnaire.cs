/*
 * Defines the protobuf-net request and response for sending registration data together with a
 * questionnaire. The request carries both as required nested messages, plus an optional
 * appropriateness decision string with set/unset tracking. The response carries nothing but its
 * payload type. Only the request implements ILoggableProtoObject, so the response has no Log
 * method.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

#nullable disable
namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCHVeldarixSendRegistrationAndQuestionnaireReq : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    /// <summary>
    /// Null means the decision was never set. The getter then returns "" and
    /// ShouldSerializeAppropriatenessDecision stays false, so nothing is written for field 4.
    /// </summary>
    private string __pbn__AppropriatenessDecision;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_VELDARIX_SEND_REGISTRATION_AND_QUESTIONNAIRE_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_VELDARIX_SEND_REGISTRATION_AND_QUESTIONNAIRE_REQ;
      set => this.__pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    /// <summary>
    /// These are nested message types, so protobuf-net encodes each one as a length-delimited
    /// submessage under field 2 and field 3.
    /// </summary>
    [ProtoMember(2, Name = "registrationData", IsRequired = true)]
    public ProtoCIDFXProMarketsRegistrationData RegistrationData { get; set; }

    [ProtoMember(3, Name = "questionnaire", IsRequired = true)]
    public ProtoCIDFXProMarketsQuestionnaire Questionnaire { get; set; }

    [ProtoMember(4, Name = "appropriatenessDecision")]
    [DefaultValue("")]
    public string AppropriatenessDecision
    {
      get => this.__pbn__AppropriatenessDecision ?? "";
      set => this.__pbn__AppropriatenessDecision = value;
    }

    public bool ShouldSerializeAppropriatenessDecision() => this.__pbn__AppropriatenessDecision != null;

    public void ResetAppropriatenessDecision() => this.__pbn__AppropriatenessDecision = (string) null;

    public void Log(IProtoLogBuilder builder)
    {
      // Properties are again logged in alphabetical order. The two nested messages are handed to
      // Property as whole objects, so how their contents appear depends on the builder.
      builder.Property(AppropriatenessDecision, ShouldSerializeAppropriatenessDecision(), nameof (AppropriatenessDecision)).Property(Questionnaire, nameof (Questionnaire)).Property(RegistrationData, nameof (RegistrationData));
    }

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }

  [ProtoContract]
  public class ProtoCHVeldarixSendRegistrationAndQuestionnaireRes : IExtensible, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_VELDARIX_SEND_REGISTRATION_AND_QUESTIONNAIRE_RES)]
    public ProtoCHPayloadType PayloadType
    {
      // Falls back to this response's payload type, so a response whose wire data omitted field 1
      // still reports the right type.
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_VELDARIX_SEND_REGISTRATION_AND_QUESTIONNAIRE_RES;
      set => this.__pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }
}
