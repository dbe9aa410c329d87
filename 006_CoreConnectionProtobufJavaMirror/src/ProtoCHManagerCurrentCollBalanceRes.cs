/*
 * Response carrying a broker's limit and current commission, its stop-out and notification
 * balances, and its notification emails. Every field after the payload type is marked required.
 * None of them has a presence flag or Reset method, and Log writes each value without a flag.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{

    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHManagerCurrentCollBalanceRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCHPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_MANAGER_CURRENT_COLL_BALANCE_RES)]
    public ProtoCHPayloadType PayloadType
    {
      // An unset payload type reads back as this response's own value. ShouldSerializePayloadType
      // stays false until the setter runs, so tag 1 is omitted on write.
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_CURRENT_COLL_BALANCE_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"brokerName")]
    public string BrokerName { get; set; }

    /// <summary>
    /// The amounts are plain long values; nothing in this class scales or converts them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"limitCommissionUsd")]
    public long LimitCommissionUsd { get; set; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"currentCommissionUsd")]
    public long CurrentCommissionUsd { get; set; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"stopOutBalanceUsd")]
    public long StopOutBalanceUsd { get; set; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"notificationBalanceUsd")]
    public long NotificationBalanceUsd { get; set; }

    /// <summary>
    /// Unlike the optional emails field in the change request, this is a plain required string with
    /// no empty-string fallback, so it reads as null if never set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"brokerNotificationEmails")]
    public string BrokerNotificationEmails { get; set; }

    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger.Property(BrokerName, "BrokerName")
          .Property(LimitCommissionUsd, "LimitCommissionUsd")
          .Property(CurrentCommissionUsd, "CurrentCommissionUsd")
          .Property(StopOutBalanceUsd, "StopOutBalanceUsd")
          .Property(BrokerNotificationEmails, "BrokerNotificationEmails")
          .Property(NotificationBalanceUsd, "NotificationBalanceUsd");
    }
  }

}
