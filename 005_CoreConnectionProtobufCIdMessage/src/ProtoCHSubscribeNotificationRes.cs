/*
 * Response to a notification subscription request, returning the new subscription's id in required
 * field 2. The payload type defaults to CH_SUBSCRIBE_NOTIFICATION_RES through its nullable backing
 * field and is written only once set, and Log records only SubscriptionId.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHSubscribeNotificationRes : IExtensible, ILoggableProtoObject, IHasPayloadType
{
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_SUBSCRIBE_NOTIFICATION_RES)]
    public ProtoCHPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_SUBSCRIBE_NOTIFICATION_RES;
        set => __pbn__PayloadType = value;
    }

    /// <summary>
    /// Lets protobuf-net skip field 1 for a new object; after ResetPayloadType it skips it again.
    /// </summary>
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    /// <summary>
    ///     <para> Unique identifier of the notification</para>
    /// </summary>
    [ProtoMember(2, Name = "subscriptionId", IsRequired = true)]
    public long SubscriptionId { get; set; }

    public void Log(IProtoLogBuilder builder)
    {
        builder.Property(SubscriptionId, "SubscriptionId");
    }

    /// <summary>
    /// Gives the enum value as a uint for code that works through IHasPayloadType.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint) PayloadType;
}
