using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages;

/// <summary>
/// Request to create an alert subscription. Identify the recipient with CtidTraderAccountId;
/// RecipientId is obsolete.
/// </summary>
[ProtoContract]
public class ProtoCHSubscribeNotificationReq : IExtensible, ILoggableProtoObject, IHasPayloadType
{
    /// <summary>
    /// Keeps unknown fields so they survive a round trip.
    /// </summary>
    private IExtension __pbn__extensionData;
    /// <summary>
    /// Null means unset. The getter then falls back to CH_SUBSCRIBE_NOTIFICATION_REQ, and field 1
    /// is not written.
    /// </summary>
    private ProtoCHPayloadType? __pbn__PayloadType;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_SUBSCRIBE_NOTIFICATION_REQ)]
    public ProtoCHPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_SUBSCRIBE_NOTIFICATION_REQ;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    /// <summary>
    ///     <para> Unique identifier of the recipient - username or chat id. Provide either recipient id or CTID account id, not both. [DEPRECATED]</para>
    /// </summary>
    [ProtoMember(2, Name = "recipientId")]
    [Obsolete]
    public long RecipientId
    {
        // The nullable backing field lets an unset id (read as 0) be told apart from an explicit
        // 0, which is still written.
        get => __pbn__RecipientId ?? default(long);
        set => __pbn__RecipientId = value;
    }
    private long? __pbn__RecipientId;

    public bool ShouldSerializeRecipientId() => __pbn__RecipientId != null;
    public void ResetRecipientId() => __pbn__RecipientId = null;
    /// <summary>
    ///     <para> Unique identifier of the recipient - CTID trader's account.</para>
    /// </summary>
    [ProtoMember(3, Name = "ctidTraderAccountId")]
    public long CtidTraderAccountId
    {
        // Reads 0 when unset. ShouldSerializeCtidTraderAccountId tells "not sent" apart from an
        // explicit 0.
        get => __pbn__CtidTraderAccountId ?? default(long);
        set => __pbn__CtidTraderAccountId = value;
    }
    private long? __pbn__CtidTraderAccountId;

    public bool ShouldSerializeCtidTraderAccountId() => __pbn__CtidTraderAccountId != null;
    public void ResetCtidTraderAccountId() => __pbn__CtidTraderAccountId = null;
    /// <summary>
    ///     <para> Platform specific notification type</para>
    /// </summary>
    [ProtoMember(4, Name = "eventType", IsRequired = true)]
    public ProtoCHNotificationType EventType { get; set; } = ProtoCHNotificationType.NOTIFICATION_TAKE_PROFIT_ORDER_FILLED;
    /// <summary>
    ///     <para> Notification parameters. Set only if EventType == NOTIFICATION_LOW_MARGIN </para>
    /// </summary>
    [ProtoMember(5, Name = "marginCallParams")]
    public ProtoCHNotificationMarginCallParams MarginCallParams { get; set; }
    /// <summary>
    ///     <para> Notification parameters. Set only if EventType == NOTIFICATION_INSTRUMENT_PRICE_ALERT </para>
    /// </summary>
    [ProtoMember(6, Name = "priceAlertParams")]
    public ProtoCHNotificationPriceAlertParams PriceAlertParams { get; set; }
    /// <summary>
    ///     <para> Send email notification. Default: true</para>
    /// </summary>
    [ProtoMember(7, Name = "sendEmail")]
    [DefaultValue(true)]
    public bool SendEmail
    {
        // Unset reads as true, matching DefaultValue(true), so a request that omits field 7 still
        // sends email. A receiver reading a message without the field also gets true.
        get => __pbn__SendEmail ?? true;
        set => __pbn__SendEmail = value;
    }
    private bool? __pbn__SendEmail;

    /// <summary>
    /// False only while unset. Once assigned, even true is written.
    /// </summary>
    public bool ShouldSerializeSendEmail() => __pbn__SendEmail != null;
    public void ResetSendEmail() => __pbn__SendEmail = null;
    /// <summary>
    ///     <para> Add notes for user like username, platform id etc.</para>
    /// </summary>
    [ProtoMember(8, Name = "customUserParams")]
    [DefaultValue("")]
    public string CustomUserParams
    {
        // Reads "" when unset, so callers never see null. An explicit "" is still written because
        // the backing field is non-null.
        get => __pbn__CustomUserParams ?? "";
        set => __pbn__CustomUserParams = value;
    }
    private string __pbn__CustomUserParams;

    public bool ShouldSerializeCustomUserParams() => __pbn__CustomUserParams != null;
    public void ResetCustomUserParams() => __pbn__CustomUserParams = null;

    /// <summary>
    /// Optional fields pass their ShouldSerialize flag, so the log can show "not set" instead of a
    /// default. SendEmail goes through SecureProperty, which writes a masked record.
    /// </summary>
    public void Log(IProtoLogBuilder builder)
    {
        builder
            .Property(CtidTraderAccountId, ShouldSerializeCtidTraderAccountId(), "CtidTraderAccountId")
            .Property(CustomUserParams, ShouldSerializeCustomUserParams(), "CustomUserParams")
            .Property(EventType, "EventType")
            .Property(MarginCallParams, "MarginCallParams")
            .Property(PriceAlertParams, "PriceAlertParams")
            .Property(RecipientId, ShouldSerializeRecipientId(), "RecipientId")
            .SecureProperty(SendEmail, ShouldSerializeSendEmail(), "SendEmail");
    }

    uint IHasPayloadType.PayloadType => (uint) PayloadType;
}
