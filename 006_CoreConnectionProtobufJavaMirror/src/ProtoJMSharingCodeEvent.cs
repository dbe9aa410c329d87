/*
 * Event announcing a sharing-code action for one trader, identified by plant id and login, with an
 * optional environment. Action, PlantId and TraderLogin are required and logged without presence
 * flags. Environment keeps a nullable backing field, and its flag is passed to the log builder.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{

    [global::ProtoBuf.ProtoContract()]
    public class ProtoJMSharingCodeEvent : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCHPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_SHARING_CODE_EVENT)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_SHARING_CODE_EVENT;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// A required enum, so an Action that is never assigned is written as the enum's zero value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"action")]
    public ProtoJMSharingCodeAction Action { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"plantId")]
    public string PlantId { get; set; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"traderLogin")]
    public long TraderLogin { get; set; }

    private string __pbn__Environment;
    [global::ProtoBuf.ProtoMember(5, Name=@"environment")]
    [global::System.ComponentModel.DefaultValue("")]
    public string Environment
    {
      // Example: an event without tag 5 reads Environment as "" with ShouldSerializeEnvironment
      // false, and a re-serialized copy also omits tag 5.
      get => __pbn__Environment ?? "";
      set => __pbn__Environment = value;
    }
    public bool ShouldSerializeEnvironment() => __pbn__Environment != null;
    public void ResetEnvironment() => __pbn__Environment = null;

    public void Log(IProtoLogBuilder builder)
    {
        builder.Property(Action, "Action")
            .Property(Environment, ShouldSerializeEnvironment(), "Environment")
            .Property(PlantId, "PlantId")
            .Property(TraderLogin, "TraderLogin");
    }

    /// <summary>
    /// checked makes a negative enum value throw OverflowException rather than wrap to a large
    /// uint.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
  }

}
