namespace Common.Domain.CId.EmailAlerts;

/// <summary>
/// Kind of a cId notification.
/// </summary>
public enum EmailAlertType
{
    PriceAlert,
    MarginCall,
    AccountStatement,
}
