namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// The account balance strip (balance, free margin, sessions… pages).
    /// </summary>
    public interface IBalanceLineViewModel
    {
        bool IsVisible { get; }

        bool IsVisibleOnMainMenu { get; }
    }
}
