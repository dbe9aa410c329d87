/*
 * Request to change an existing notification subscription, picked by required SubscriptionId, with
 * an optional send-email flag, free-text user parameters and price alert parameters. Each optional
 * scalar sits in a nullable backing field: the getter supplies a default when it is null, and the
 * matching ShouldSerialize method lets protobuf-net leave that field out. Log passes those
 * ShouldSerialize results to the builder so it can tell values that were set from defaults.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHUpdateNotificationSubscriptionReq : IExtensible, ILoggableProtoObject, IHasPayloadType
{
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_UPDATE_NOTIFICATION_SUBSCRIPTION_REQ)]
    public ProtoCHPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_UPDATE_NOTIFICATION_SUBSCRIPTION_REQ;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    /// <summary>
    ///     <para> Unique identifier of the subscription</para>
    /// </summary>
    [ProtoMember(2, Name = "subscriptionId", IsRequired = true)]
    public long SubscriptionId { get; set; }
    /// <summary>
    ///     <para> Send email notification.</para>
    /// </summary>
    [ProtoMember(3, Name = "sendEmail")]
    public bool SendEmail
    {
        // Unset reads as false: a new request reports SendEmail false and ShouldSerializeSendEmail
        // false, so field 3 is not written and the message says nothing about email.
        get => __pbn__SendEmail ?? default(bool);
        set => __pbn__SendEmail = value;
    }
    private bool? __pbn__SendEmail;

    public bool ShouldSerializeSendEmail() => __pbn__SendEmail != null;
    public void ResetSendEmail() => __pbn__SendEmail = null;
    /// <summary>
    ///     <para> Add notes for user like username, platform id etc.</para>
    /// </summary>
    [ProtoMember(4, Name = "customUserParams")]
    [DefaultValue("")]
    public string CustomUserParams
    {
        // Assigning null clears the value and it reads back as an empty string; assigning an empty
        // string counts as set and is written as field 4.
        get => __pbn__CustomUserParams ?? "";
        set => __pbn__CustomUserParams = value;
    }
    private string __pbn__CustomUserParams;

    public bool ShouldSerializeCustomUserParams() => __pbn__CustomUserParams != null;
    public void ResetCustomUserParams() => __pbn__CustomUserParams = null;
    /// <summary>
    ///     <para> Notification parameters.</para>
    /// </summary>
    [ProtoMember(5, Name = "priceAlertParams")]
    public ProtoCHNotificationPriceAlertParams PriceAlertParams { get; set; }

    public void Log(IProtoLogBuilder builder)
    {
        builder
            .Property(CustomUserParams, ShouldSerializeCustomUserParams(), "CustomUserParams")
            .Property(PriceAlertParams, "PriceAlertParams")
            .SecureProperty(SendEmail, ShouldSerializeSendEmail(), "SendEmail")
            .Property(SubscriptionId, "SubscriptionId");
    }

    uint IHasPayloadType.PayloadType => (uint) PayloadType;
}
