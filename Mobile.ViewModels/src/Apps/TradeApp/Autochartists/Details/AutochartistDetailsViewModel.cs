using System.ComponentModel;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists.Details
{
    /// <summary>The full description of one chart pattern of a symbol.</summary>
    public interface IAutochartistDetailsViewModel : INavigatableViewModel, INotifyPropertyChanged
    {
        string SymbolName { get; }

        AutochartistViewModel AutochartistViewModel { get; }

        IBlotterTradeViewModel TradeViewModel { get; }

        bool ShowCopyright { get; }

        IMobileCommand ShowCopyrightCommand { get; }
    }

    /// <summary>
    /// A chart pattern of a symbol (from the symbol overview's pattern card); the copyright line
    /// at its foot is scrolled into view on request.
    /// </summary>
    public class AutochartistDetailsViewModel : NotifyPropertyChangedBase, IAutochartistDetailsViewModel
    {
        private bool _showCopyright;

        public AutochartistDetailsViewModel(string symbolName, AutochartistViewModel autochartistViewModel, IBlotterTradeViewModel tradeViewModel = null)
        {
            TradeViewModel = tradeViewModel;
            SymbolName = symbolName;
            AutochartistViewModel = autochartistViewModel;
            ShowCopyrightCommand = new MobileCommand(() => ShowCopyright = true);
        }

        public virtual string AnalyticScreenId => "AutochartistDetails";

        public string SymbolName { get; }

        public AutochartistViewModel AutochartistViewModel { get; }

        /// <summary>The trade panel on the pattern's side, or null where none is offered.</summary>
        public IBlotterTradeViewModel TradeViewModel { get; }

        public bool ShowCopyright
        {
            get => _showCopyright;
            private set
            {
                // Raised each time, so a second tap scrolls there again.
                _showCopyright = value;
                RaisePropertyChanged();
            }
        }

        public IMobileCommand ShowCopyrightCommand { get; }
    }
}
