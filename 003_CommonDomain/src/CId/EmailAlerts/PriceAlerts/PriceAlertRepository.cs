using System;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Common.Domain.CId.EmailAlerts.PriceAlerts;

/// <summary>The account's price alerts: the trade app lists, creates, moves and cancels them.</summary>
public interface IPriceAlertRepository
{
    IRepositoryItems<IPriceAlert> Items { get; }

    IPriceAlert Create(string symbolName, ConditionType conditionType, decimal price, QuoteType quoteType, string alertMessage, bool showAlert);

    void Cancel(long id);

    /// <summary>Moves the alert to another price (the chart's edit sheet).</summary>
    void Modify(long id, decimal price);

    void CancelAll(string symbolName = null);
}

/// <summary>
/// The signed-in trader account's price alerts, kept by the hub: listed when the trading connection signs in to an
/// account, created, moved and cancelled through the hub (asked from any thread, the request goes out from the main thread, where
/// its promise belongs), and changed by its update events (a triggered alert leaves the list).
/// </summary>
[Export(typeof(IPriceAlertRepository), InstanceKind.Single)]
public class PriceAlertRepository : IPriceAlertRepository
{
    private readonly RepositoryItemsCollection<IPriceAlert> _items = new();
    private readonly CIdCommunicator _communicator;
    private readonly IServerCommunicator _serverCommunicator;
    private readonly IMainThreadDispatcher _mainThread;

    public PriceAlertRepository(CIdCommunicator communicator, IServerCommunicator serverCommunicator, IMainThreadDispatcher mainThread)
    {
        _mainThread = mainThread;
        _communicator = communicator;
        _serverCommunicator = serverCommunicator;
        _serverCommunicator.CurrentTraderAccountChanged += Load;
        _communicator.RegisterCallback<ProtoCHPriceAlertUpdateEvent>((updateEvent, _) => OnUpdate(updateEvent.Action, updateEvent.PriceAlert));
        Load();
    }

    public IRepositoryItems<IPriceAlert> Items => _items;

    private long? AccountId => _serverCommunicator.CurrentTraderAccount?.CtidTraderAccountId;

    private void Load()
    {
        _items.Clear();
        var accountId = AccountId;
        if (accountId == null)
            return;
        _communicator.SendRequestAsPromise(new ProtoCHNotificationsListReq { CtidTraderAccountId = accountId.Value }).Completed += result =>
        {
            if (result.Succeed && result.Response is ProtoCHNotificationsListRes list && AccountId == accountId)
                _items.AddRange(list.PriceAlert.Select(ToDomain).ToList());
        };
    }

    /// <summary>Asks the hub for the alert; it joins Items once the hub has given it its id. The alert returned is the one asked for.</summary>
    public IPriceAlert Create(string symbolName, ConditionType conditionType, decimal price, QuoteType quoteType, string alertMessage, bool showAlert)
    {
        var alert = new CIdPriceAlert(DateTime.UtcNow, 0, alertMessage, conditionType, symbolName, price, quoteType, showAlert);
        Send(ProtoCHNotificationSubscriptionUpdateAction.NOTIFICATION_SUBSCRIPTION_CREATED, ToProto(symbolName, conditionType, price, quoteType, alertMessage, showAlert));
        return alert;
    }

    private static ProtoCHPriceAlert ToProto(string symbolName, ConditionType conditionType, decimal price, QuoteType quoteType, string alertMessage, bool showAlert) => new()
    {
        SymbolName = symbolName, Price = (double) price, AlertMessage = alertMessage ?? string.Empty, ShowAlert = showAlert,
        QuoteType = quoteType == QuoteType.Ask ? ProtoQuoteType.ASK : ProtoQuoteType.BID,
        Condition = conditionType == ConditionType.GreaterOrEqual
            ? ProtoCHPriceAlertConditionType.PRICE_CONDITION_GREATER_OR_EQUAL
            : ProtoCHPriceAlertConditionType.PRICE_CONDITION_LESS_OR_EQUAL
    };

    public void Cancel(long id)
    {
        var alert = _items.FirstOrDefault(a => a.Id == id);
        if (alert != null)
            Send(ProtoCHNotificationSubscriptionUpdateAction.NOTIFICATION_SUBSCRIPTION_DELETED, new ProtoCHPriceAlert { Id = id, SymbolName = alert.SymbolName });
    }

    /// <summary>The hub keeps the alert as it is but for its price; Items follows the hub's answer.</summary>
    public void Modify(long id, decimal price)
    {
        if (_items.FirstOrDefault(a => a.Id == id) is not { } alert)
            return;
        var proto = ToProto(alert.SymbolName, alert.ConditionType, price, alert.QuoteType, alert.AlertMessage, alert.ShowAlert);
        proto.Id = id;
        Send(ProtoCHNotificationSubscriptionUpdateAction.NOTIFICATION_SUBSCRIPTION_UPDATED, proto);
    }

    /// <summary>Cancels every alert, or those of one symbol.</summary>
    public void CancelAll(string symbolName = null)
    {
        foreach (var alert in _items.Where(a => symbolName == null || a.SymbolName == symbolName).ToList())
            Cancel(alert.Id);
    }

    private void Send(ProtoCHNotificationSubscriptionUpdateAction action, ProtoCHPriceAlert alert)
    {
        var accountId = AccountId;
        if (accountId == null)
            return;
        _mainThread.TryExecuteSyncOrSchedule(() =>
            _communicator.SendRequestAsPromise(new ProtoCHCrudPriceAlertReq { CtidTraderAccountId = accountId.Value, Action = action, PriceAlert = alert })
                .Completed += result =>
                {
                    if (result.Succeed && result.Response is ProtoCHCrudPriceAlertRes response)
                        OnUpdate(action, response.PriceAlert);
                }, PublicCancellationToken.None);
    }

    private void OnUpdate(ProtoCHNotificationSubscriptionUpdateAction action, ProtoCHPriceAlert alert)
    {
        if (alert == null)
            return;
        var known = _items.FirstOrDefault(a => a.Id == alert.Id);
        if (action == ProtoCHNotificationSubscriptionUpdateAction.NOTIFICATION_SUBSCRIPTION_DELETED
            || action == ProtoCHNotificationSubscriptionUpdateAction.NOTIFICATION_SUBSCRIPTION_TRIGGERED)
        {
            if (known != null)
                _items.Remove(known);
        }
        else if (known is CIdPriceAlert existing)
            existing.UpdateFrom(ToDomain(alert));
        else if (known == null)
            _items.Add(ToDomain(alert));
    }

    private static IPriceAlert ToDomain(ProtoCHPriceAlert alert) => new CIdPriceAlert(
        alert.UtcLastUpdateTimestamp > 0 ? DateTimeOffset.FromUnixTimeMilliseconds(alert.UtcLastUpdateTimestamp).UtcDateTime : DateTime.UtcNow,
        alert.Id, alert.AlertMessage, alert.Condition == ProtoCHPriceAlertConditionType.PRICE_CONDITION_GREATER_OR_EQUAL ? ConditionType.GreaterOrEqual : ConditionType.LessOrEqual,
        alert.SymbolName, (decimal) alert.Price, alert.QuoteType == ProtoQuoteType.ASK ? QuoteType.Ask : QuoteType.Bid, alert.ShowAlert);
}
