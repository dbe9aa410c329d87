using System.Linq;
using Common.Domain.CId;
using Common.Domain.Connection;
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
    /// selector, else the plain title. While a signed-in user's hub or trading connection is lost and
    /// opened again, the bar shows Connecting. The icon buttons at its right are the top page's (<see cref="IMainScreenButtonsProvider"/>).
    /// </summary>
    [Export(typeof(IActionBarViewModel))]
    public class ActionBarViewModel : NotifyPropertyChangedBase, IActionBarViewModel
    {
        private readonly IUIThreadBackStack _backStack;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        private readonly ICIdMainConnectionStatusProvider _cId;
        // From a lost trading connection of a signed-in account until it is signed in again, refused, or the user signs out.
        private bool _serverLost;
        private readonly TopPageObserver _topPage;
        private readonly TopRightButtonsViewModel _topRightButtons = new TopRightButtonsViewModel();

        public ActionBarViewModel(IUIThreadBackStack backStack, ILinkedAccountsSelectorViewModel traderAccountsSelectorViewModel,
            IServerConnectionStatusProvider server, ICIdMainConnectionStatusProvider cId)
        {
            _backStack = backStack;
            _currentTraderAccountProvider = server;
            _cId = cId;
            TraderAccountsSelectorViewModel = traderAccountsSelectorViewModel;
            _topPage = new TopPageObserver(backStack);
            _topPage.Changed += OnTopPageChanged;
            _currentTraderAccountProvider.CurrentTraderAccountChanged += () => RaisePropertyChanged(nameof(TitleViewType));
            cId.Status.Invalidated += () => RaisePropertyChanged(nameof(TitleViewType));
            cId.SignedOut += () => SetServerLost(false);
            // Not ready comes before the disconnect's reason: only a ready account's connection that is not left by hand is lost.
            server.NotReady += () => _serverLost = true;
            server.Disconnected += reason => SetServerLost(_serverLost && reason != DisconnectReason.Manually);
            server.Authenticated += _ => SetServerLost(false);
            server.AuthenticateFailed += result => SetServerLost(_serverLost && result == ConnectionFailedResult.ConnectionFailed);
        }

        public ActionBarState State => _backStack.BackStack.Count == 0 ? ActionBarState.None : ActionBarState.Visible;

        public TitleViewType TitleViewType => IsConnecting ? TitleViewType.Connecting
            : SymbolSelectorViewModel != null ? TitleViewType.SymbolSelector
            : _currentTraderAccountProvider.CurrentTraderAccount != null ? TitleViewType.TradingAccounts : TitleViewType.PlainText;

        public string PlainTitle => null;

        public ILinkedAccountsSelectorViewModel TraderAccountsSelectorViewModel { get; }

        public SymbolSelectorViewModel SymbolSelectorViewModel => ((_topPage.TopPage as ITabbedPageViewModel)?.SelectedTabViewModel as INewOrderTabViewModel)?.SymbolSelectorViewModel;

        public ITopRightButtonsViewModel TopRightButtonsViewModel => _topRightButtons;

        /// <summary>The user is signed in and the hub's connection is down or signing in again (not left by hand), or the trading connection is lost.</summary>
        private bool IsConnecting => _cId.LoggedInUser != null && (_serverLost || _cId.Status.Value.State != CIdMainConnectionState.Authenticated
            && _cId.Status.Value.DisconnectReason != DisconnectReason.Manually);

        private void SetServerLost(bool lost)
        {
            _serverLost = lost;
            RaisePropertyChanged(nameof(TitleViewType));
        }

        private void OnTopPageChanged()
        {
            RaisePropertyChanged(nameof(State));
            RaisePropertyChanged(nameof(SymbolSelectorViewModel));
            RaisePropertyChanged(nameof(TitleViewType));
            _topRightButtons.Show((_topPage.TopPage as IMainScreenButtonsProvider)?.ToolbarItems);
        }
    }
}
