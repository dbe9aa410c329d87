/*
 * Reasons passed to the disconnect and log-out calls of IConnectionManager; Manually is the
 * default zero value.
 */
namespace Common.Domain.Connection
{
    public enum DisconnectReason
    {
        Manually,
        ConnectionError,
        SlowConnection,
        LostCIdConnection,
        Timeout,
        MaintenancePeriodStarted,
        MaintenancePeriodEnded,
        NetworkStateChanged,
        SymbolRenamed,
        ConnectionIsNotAllowed,
        UserRegionChanged,
        CServerIsNotReachable,
        TraderAccountLoginDisabled
    }
}
