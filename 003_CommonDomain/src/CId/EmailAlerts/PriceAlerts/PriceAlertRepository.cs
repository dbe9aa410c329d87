using System;
using System.Linq;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Common.Domain.CId.EmailAlerts.PriceAlerts;

/// <summary>The account's price alerts: the trade app lists, creates and cancels them.</summary>
public interface IPriceAlertRepository
{
    IRepositoryItems<IPriceAlert> Items { get; }

    IPriceAlert Create(string symbolName, ConditionType conditionType, decimal price, QuoteType quoteType, string alertMessage, bool showAlert);

    void Cancel(long id);

    void CancelAll(string symbolName = null);
}

/// <summary>Keeps the alerts in memory; each new alert gets the next id.</summary>
[Export(typeof(IPriceAlertRepository), InstanceKind.Single)]
public class PriceAlertRepository : IPriceAlertRepository
{
    private readonly RepositoryItemsCollection<IPriceAlert> _items = new();
    private long _lastId;

    public IRepositoryItems<IPriceAlert> Items => _items;

    public IPriceAlert Create(string symbolName, ConditionType conditionType, decimal price, QuoteType quoteType, string alertMessage, bool showAlert)
    {
        var alert = new CIdPriceAlert(DateTime.UtcNow, ++_lastId, alertMessage, conditionType, symbolName, price, quoteType, showAlert);
        _items.Add(alert);
        return alert;
    }

    public void Cancel(long id)
    {
        var alert = _items.FirstOrDefault(a => a.Id == id);
        if (alert != null)
            _items.Remove(alert);
    }

    /// <summary>Cancels every alert, or those of one symbol.</summary>
    public void CancelAll(string symbolName = null) => _items.RemoveRange(_items.Where(a => symbolName == null || a.SymbolName == symbolName).ToList());
}
