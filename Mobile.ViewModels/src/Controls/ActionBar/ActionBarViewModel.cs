using Common.Domain.User;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>
    /// The action bar is shown over the pages; with no page on the back stack (the start's busy
    /// screen) there is nothing to show. While a trader account is signed in its title is the
    /// account selector, else the plain title.
    /// </summary>
    [Export(typeof(IActionBarViewModel))]
    public class ActionBarViewModel : NotifyPropertyChangedBase, IActionBarViewModel
    {
        private readonly IUIThreadBackStack _backStack;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;

        public ActionBarViewModel(IUIThreadBackStack backStack, ILinkedAccountsSelectorViewModel traderAccountsSelectorViewModel,
            ICurrentTraderAccountProvider currentTraderAccountProvider)
        {
            _backStack = backStack;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            TraderAccountsSelectorViewModel = traderAccountsSelectorViewModel;
            _backStack.Changed += () => RaisePropertyChanged(nameof(State));
            _currentTraderAccountProvider.CurrentTraderAccountChanged += () => RaisePropertyChanged(nameof(TitleViewType));
        }

        public ActionBarState State => _backStack.BackStack.Count == 0 ? ActionBarState.None : ActionBarState.Visible;

        // The pages that put a symbol selector or toolbar buttons in the bar are not in the build yet.
        public TitleViewType TitleViewType => _currentTraderAccountProvider.CurrentTraderAccount != null ? TitleViewType.TradingAccounts : TitleViewType.PlainText;

        public string PlainTitle => null;

        public ILinkedAccountsSelectorViewModel TraderAccountsSelectorViewModel { get; }

        public SymbolSelectorViewModel SymbolSelectorViewModel => null;

        public ITopRightButtonsViewModel TopRightButtonsViewModel => null;
    }
}
