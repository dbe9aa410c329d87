using Common.Domain.Symbols;

namespace Common.Domain.CId.EmailAlerts.PriceAlerts;

/// <summary>
/// An alert that fires when a symbol's price meets the condition.
/// </summary>
public interface IPriceAlert : ICIdNotification
{
    long Id { get; }
    string AlertMessage { get; }
    ConditionType ConditionType { get; }
    string SymbolName { get; }
    decimal Price { get; }
    QuoteType QuoteType { get; }
    bool ShowAlert { get; }
}

/// <summary>
/// How the price is compared with the alert's price; both include equality.
/// </summary>
public enum ConditionType
{
    GreaterOrEqual,
    LessOrEqual,
}
