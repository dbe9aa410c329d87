/*
 * Opens the market idea of a blotter target item in the Trading Central details page: it hands the
 * item's target and symbol, with the trade view model and the optional user time service, to the
 * base and only gives the screen its own analytics name.
 */
using Common.Domain.Blotter.Events;
using Common.Domain.User;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Details;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    /// <summary>The page of a market idea opened from the blotter's target item.</summary>
    public sealed class BlotterTargetDetailsViewModel : TradingCentralTargetDetailsViewModel
    {
        public BlotterTargetDetailsViewModel(ITargetBlotterItem item, ITargetTradeViewModel tradeViewModel, IUserTimeOffsetService userTime = null)
            : base(item.TradingCentralTarget, item.SymbolModel, tradeViewModel, userTime)
        {
        }

        public override string AnalyticScreenId => "BlotterTargetDetails";
    }
}
