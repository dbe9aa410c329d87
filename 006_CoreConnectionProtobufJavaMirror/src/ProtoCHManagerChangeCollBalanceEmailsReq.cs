/*
 * Request message naming a broker and the notification-email string to set for it, read and
 * written by protobuf-net. The optional emails field sits in a nullable backing field so an unset
 * value can be told apart from an empty one, and Log hands both fields to the shared log builder.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{

    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHManagerChangeCollBalanceEmailsReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    /// <summary>
    /// Holds fields with tags this class does not declare. It is created lazily, and only when
    /// protobuf-net asks with createIfMissing.
    /// </summary>
    private IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCHPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_MANAGER_CHANGE_COLL_BALANCE_EMAILS_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_CHANGE_COLL_BALANCE_EMAILS_REQ;
      set => __pbn__PayloadType = value;
    }
    /// <summary>
    /// protobuf-net writes tag 1 only when this returns true. An unset type still reads back
    /// through the getter's fallback but is never sent.
    /// </summary>
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"brokerName")]
    public string BrokerName { get; set; }

    private string __pbn__BrokerNotificationEmails;
    [global::ProtoBuf.ProtoMember(3, Name=@"brokerNotificationEmails")]
    [global::System.ComponentModel.DefaultValue("")]
    public string BrokerNotificationEmails
    {
      get => __pbn__BrokerNotificationEmails ?? "";
      set => __pbn__BrokerNotificationEmails = value;
    }
    public bool ShouldSerializeBrokerNotificationEmails() => __pbn__BrokerNotificationEmails != null;
    public void ResetBrokerNotificationEmails() => __pbn__BrokerNotificationEmails = null;

    public void Log(IProtoLogBuilder builder)
    {
        // The emails go through SecureProperty together with the presence flag, so the builder
        // learns whether the field was set and does not see only the empty-string fallback.
        builder.Property(BrokerName, "BrokerName")
          .SecureProperty(BrokerNotificationEmails, ShouldSerializeBrokerNotificationEmails(), "BrokerNotificationEmails");
    }

    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
  }

}
