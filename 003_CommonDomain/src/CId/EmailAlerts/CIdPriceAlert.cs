/*
 * Price alert for one symbol. Its notification type is always PriceAlert and its Id is fixed at
 * construction. UpdateFrom copies every other field, including the last-update time, from an alert
 * with the same Id and raises Updated. An alert with a different Id is ignored: no field changes
 * and no event is raised. Callers therefore need to match alerts by Id before merging them.
 */
using System;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Symbols;

namespace Common.Domain.CId.EmailAlerts;

public class CIdPriceAlert : CIdNotificationBase, IPriceAlert
{
    public CIdPriceAlert(DateTime utcLastUpdateTime, long id, string alertMessage, ConditionType conditionType, string symbolName, decimal price, QuoteType quoteType, bool showAlert)
        : base(utcLastUpdateTime, EmailAlertType.PriceAlert)
    {
        Id = id;
        AlertMessage = alertMessage;
        ConditionType = conditionType;
        SymbolName = symbolName;
        Price = price;
        QuoteType = quoteType;
        ShowAlert = showAlert;
    }

    public long Id { get; }

    public string AlertMessage { get; private set; }
    public ConditionType ConditionType { get; private set; }
    public string SymbolName { get; private set; }
    public decimal Price { get; private set; }
    public QuoteType QuoteType { get; private set; }
    public bool ShowAlert { get; private set; }

    public void UpdateFrom(IPriceAlert priceAlert)
    {
        // A mismatched Id returns silently.
        if (Id != priceAlert.Id)
        {
            return;
        }

        AlertMessage = priceAlert.AlertMessage;
        ConditionType = priceAlert.ConditionType;
        Price = priceAlert.Price;
        QuoteType = priceAlert.QuoteType;
        SymbolName = priceAlert.SymbolName;
        ShowAlert = priceAlert.ShowAlert;
        UtcLastUpdateTime = priceAlert.UtcLastUpdateTime;

        RaiseUpdated();
    }
}
