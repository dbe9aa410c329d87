/*
 * Defines the protobuf-net event that carries a single required referral message. PayloadType
 * falls back to the update-referral event code when unset and is written only once assigned.
 * IHasPayloadType exposes that code as a uint, and Log hands the nested referral to the builder.
 */
using Core.Connection.Protobuf.Common;
using System;
using System.Buffers;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCIDManagerUpdateReferralEvent : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// The extension store is created through this ref when requested and keeps fields not declared
    /// here.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private global::System.Nullable<ProtoCHPayloadType> __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_UPDATE_REFERRAL_EVENT)]
    public ProtoCHPayloadType PayloadType
    {
      // New instances report the event code without any assignment.
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_UPDATE_REFERRAL_EVENT;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name=@"referral", IsRequired = true)]
    public ProtoCIDManagerReferral Referral { get; set; }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    /// <summary>
    /// The whole referral object is passed as a single property.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger) => protoLogger
      .Property(Referral, "Referral");
  }

}
