namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>The page the balance strip shows.</summary>
    public enum BalanceLineState
    {
        Balance,
        BalanceInUsd,
        FreeMargin,
        TradingSessions,
        Bonuses
    }
}
