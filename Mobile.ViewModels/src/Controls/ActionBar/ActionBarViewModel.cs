using System.Linq;
using Common.Domain.User;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>
    /// The action bar is shown over the pages; with no page on the back stack (the start's busy
    /// screen) there is nothing to show. A page whose tab is an order form shows the form's symbol
    /// selector in the bar; else, while a trader account is signed in, its title is the account
    /// selector, else the plain title. The icon buttons at its right are the top page's (<see cref="IMainScreenButtonsProvider"/>).
    /// </summary>
    [Export(typeof(IActionBarViewModel))]
    public class ActionBarViewModel : NotifyPropertyChangedBase, IActionBarViewModel
    {
        private readonly IUIThreadBackStack _backStack;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        private readonly TopPageObserver _topPage;
        private readonly TopRightButtonsViewModel _topRightButtons = new TopRightButtonsViewModel();

        public ActionBarViewModel(IUIThreadBackStack backStack, ILinkedAccountsSelectorViewModel traderAccountsSelectorViewModel,
            ICurrentTraderAccountProvider currentTraderAccountProvider)
        {
            _backStack = backStack;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            TraderAccountsSelectorViewModel = traderAccountsSelectorViewModel;
            _topPage = new TopPageObserver(backStack);
            _topPage.Changed += OnTopPageChanged;
            _currentTraderAccountProvider.CurrentTraderAccountChanged += () => RaisePropertyChanged(nameof(TitleViewType));
        }

        public ActionBarState State => _backStack.BackStack.Count == 0 ? ActionBarState.None : ActionBarState.Visible;

        public TitleViewType TitleViewType => SymbolSelectorViewModel != null ? TitleViewType.SymbolSelector
            : _currentTraderAccountProvider.CurrentTraderAccount != null ? TitleViewType.TradingAccounts : TitleViewType.PlainText;

        public string PlainTitle => null;

        public ILinkedAccountsSelectorViewModel TraderAccountsSelectorViewModel { get; }

        public SymbolSelectorViewModel SymbolSelectorViewModel => ((_topPage.TopPage as ITabbedPageViewModel)?.SelectedTabViewModel as INewOrderTabViewModel)?.SymbolSelectorViewModel;

        public ITopRightButtonsViewModel TopRightButtonsViewModel => _topRightButtons;

        private void OnTopPageChanged()
        {
            RaisePropertyChanged(nameof(State));
            RaisePropertyChanged(nameof(SymbolSelectorViewModel));
            RaisePropertyChanged(nameof(TitleViewType));
            _topRightButtons.Show((_topPage.TopPage as IMainScreenButtonsProvider)?.ToolbarItems);
        }
    }
}
