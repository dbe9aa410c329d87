namespace Mobile.ViewModels.Controls.Base.TakeProfit
{
    /// <summary>The take profit of a new order.</summary>
    public interface ISymbolTakeProfitViewModel : ISymbolProtectionViewModel
    {
    }
}
