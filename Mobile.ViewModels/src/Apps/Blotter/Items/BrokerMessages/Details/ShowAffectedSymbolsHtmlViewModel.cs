using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.AffectedSymbols;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details
{
    /// <summary>
    /// A broker message about a currency: its HTML, and a button that lists the symbols it
    /// concerns (the list is created when asked for).
    /// </summary>
    public sealed class ShowAffectedSymbolsHtmlViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        public ShowAffectedSymbolsHtmlViewModel(string html, string currency, IAffectedSymbolListViewModelFactory affectedSymbolListFactory,
                                                INavigationService navigationService)
        {
            Html = html;
            ShowAffectedSymbolsCommand = new MobileCommand(() => navigationService.Navigate(affectedSymbolListFactory.Create(currency)));
        }

        public string AnalyticScreenId => "BrokerMessageWithAffectedSymbols";

        public string Html { get; }

        public IMobileCommand ShowAffectedSymbolsCommand { get; }
    }
}
