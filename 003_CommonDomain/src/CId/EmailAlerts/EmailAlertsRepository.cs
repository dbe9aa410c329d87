using System;
using System.Collections.Generic;
using Common.Domain.Connection;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Common.Domain.CId.EmailAlerts;

/// <summary>
/// The alerts the hub keeps for one trader account: whether each kind is sent by e-mail and by push, and the margin
/// calls with the margin level each fires at.
/// </summary>
public sealed class AccountEmailAlerts
{
    private readonly Dictionary<EmailAlertType, CIdEmailAlert> _alerts = new();
    private readonly Dictionary<EmailAlertType, CIdMarginCall> _marginCalls = new();

    public AccountEmailAlerts(long ctidTraderAccountId) => CtidTraderAccountId = ctidTraderAccountId;

    public long CtidTraderAccountId { get; }

    /// <summary>The alert of the kind; one the hub has not stored sends nothing (chosen: no e-mail, no push).</summary>
    public CIdEmailAlert Alert(EmailAlertType type) =>
        _alerts.TryGetValue(type, out var alert) ? alert : _alerts[type] = new CIdEmailAlert(DateTime.MinValue, type, false, false);

    /// <summary>The margin call of the kind; one the hub has not stored stands at the level given.</summary>
    public CIdMarginCall MarginCall(EmailAlertType type, decimal defaultLevel) =>
        _marginCalls.TryGetValue(type, out var marginCall) ? marginCall : _marginCalls[type] = new CIdMarginCall(defaultLevel, DateTime.MinValue, type);

    internal void Add(CIdEmailAlert alert) => _alerts[alert.NotificationType] = alert;

    internal void Add(CIdMarginCall marginCall) => _marginCalls[marginCall.NotificationType] = marginCall;
}

/// <summary>The e-mail and push alerts and the margin calls of the user's trader accounts, kept by the hub.</summary>
public interface IEmailAlertsRepository
{
    /// <summary>Asks the hub for the account's alerts; <paramref name="loaded"/> gets them on the main thread.</summary>
    void Load(long ctidTraderAccountId, Action<AccountEmailAlerts> loaded);

    /// <summary>Changes the alert at once and at the hub; a refusal puts it back.</summary>
    void SetAlert(long ctidTraderAccountId, CIdEmailAlert alert, bool sendEmail, bool sendPush);

    /// <summary>Changes the margin call's level at once and at the hub, which answers with the margin call it keeps; a refusal puts it back.</summary>
    void SetMarginLevel(long ctidTraderAccountId, CIdMarginCall marginCall, decimal marginLevel);
}

/// <summary>
/// The hub's alerts: listed by ProtoCHNotificationsListReq, a kind's e-mail and push flags stored by ProtoCHUpdateNotificationReq,
/// a margin call's level by ProtoCHMarginCallUpdateReq. Requests go out from the main thread, where their replies come.
/// </summary>
[Export(typeof(IEmailAlertsRepository))]
public sealed class EmailAlertsRepository : IEmailAlertsRepository
{
    /// <summary>The kinds and the hub's notification types (the hub's numbering is this program's, see ProtoCHNotificationType).</summary>
    private static readonly Dictionary<EmailAlertType, ProtoCHNotificationType> HubTypes = new()
    {
        { EmailAlertType.PriceAlert, ProtoCHNotificationType.NOTIFICATION_PRICE_ALERT },
        { EmailAlertType.MarginCall, ProtoCHNotificationType.NOTIFICATION_MARGIN_CALL },
        { EmailAlertType.AccountStatement, ProtoCHNotificationType.NOTIFICATION_ACCOUNT_STATEMENT }
    };

    private readonly CIdCommunicator _communicator;
    private readonly IMainThreadDispatcher _mainThread;

    public EmailAlertsRepository(CIdCommunicator communicator, IMainThreadDispatcher mainThread)
    {
        _communicator = communicator;
        _mainThread = mainThread;
    }

    public void Load(long ctidTraderAccountId, Action<AccountEmailAlerts> loaded) =>
        Send<ProtoCHNotificationsListRes>(new ProtoCHNotificationsListReq { CtidTraderAccountId = ctidTraderAccountId }, list =>
        {
            var alerts = new AccountEmailAlerts(ctidTraderAccountId);
            foreach (var notification in list.Notification)
                if (TypeOf(notification.NotificationType) is EmailAlertType type)
                    alerts.Add(new CIdEmailAlert(TimeOf(notification.UtcLastUpdateTimestamp), type, notification.SendEmail, notification.SendPush));
            foreach (var marginCall in list.MarginCall)
                if (ToDomain(marginCall) is CIdMarginCall known)
                    alerts.Add(known);
            loaded(alerts);
        }, null);

    public void SetAlert(long ctidTraderAccountId, CIdEmailAlert alert, bool sendEmail, bool sendPush)
    {
        var old = new CIdEmailAlert(alert.UtcLastUpdateTime, alert.NotificationType, alert.SendEmail, alert.SendPush);
        var now = DateTime.UtcNow;
        alert.Update(new CIdEmailAlert(now, alert.NotificationType, sendEmail, sendPush));
        var notification = new ProtoCHNotification
        {
            NotificationType = HubTypes[alert.NotificationType], SendEmail = sendEmail, SendPush = sendPush,
            UtcLastUpdateTimestamp = new DateTimeOffset(now).ToUnixTimeMilliseconds()
        };
        Send<ProtoCHUpdateNotificationRes>(new ProtoCHUpdateNotificationReq { CtidTraderAccountId = ctidTraderAccountId, Notification = notification },
            _ => { }, () => alert.Update(old));
    }

    public void SetMarginLevel(long ctidTraderAccountId, CIdMarginCall marginCall, decimal marginLevel)
    {
        var old = marginCall.MarginLevelThreshold;
        marginCall.Update(marginLevel);
        var request = new ProtoCHMarginCallUpdateReq
        {
            CtidTraderAccountId = ctidTraderAccountId,
            MarginCall = new ProtoCHMarginCall { NotificationType = HubTypes[marginCall.NotificationType], MarginLevelThreshold = (double) marginLevel }
        };
        Send<ProtoCHMarginCallUpdateRes>(request, response =>
        {
            if (ToDomain(response.MarginCall) is CIdMarginCall kept)
                marginCall.Update(kept);
        }, () => marginCall.Update(old));
    }

    private void Send<TResponse>(object request, Action<TResponse> onReply, Action onError) where TResponse : class =>
        _mainThread.TryExecuteSyncOrSchedule(() => _communicator.SendRequest(request, onReply, _ => onError?.Invoke()), PublicCancellationToken.None);

    private static EmailAlertType? TypeOf(ProtoCHNotificationType hubType)
    {
        foreach (var pair in HubTypes)
            if (pair.Value == hubType)
                return pair.Key;
        return null;
    }

    private static DateTime TimeOf(long timestamp) => timestamp > 0 ? DateTimeOffset.FromUnixTimeMilliseconds(timestamp).UtcDateTime : DateTime.MinValue;

    private static CIdMarginCall ToDomain(ProtoCHMarginCall marginCall) =>
        marginCall != null && TypeOf(marginCall.NotificationType) is EmailAlertType type
            ? new CIdMarginCall((decimal) marginCall.MarginLevelThreshold, TimeOf(marginCall.UtcLastUpdateTimestamp), type)
            : null;
}
