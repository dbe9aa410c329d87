using Common.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Total
{
    /// <summary>A total over several deals of one symbol: its direction, volume and quantity.</summary>
    public interface IDealDetailsTotalCardViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        string Volume { get; }
        string Quantity { get; }
        string DirectionString { get; }
        string SymbolName { get; }
        string SymbolDescription { get; }
        bool IsVolumeVisible { get; }
        TradeSide Direction { get; }
    }
}
