/*
 * Builds the price alerts tab, for every alert or for one symbol's alerts, together with its rows.
 * The base class serves as both the tab and its list view model. It rebuilds all rows whenever the
 * alert repository changes and swaps them in on the UI thread. Whether alerts can be cancelled
 * comes from the current linked account: each row's cancel command and the cancel-all command read
 * it whenever they are queried, and the tab's info message says why editing is off. Loading is
 * never reported, because the alerts are read straight from the repository.
 */
using System;
using System.Linq;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.ValueSources;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Controls.Loading;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    public interface IPriceAlertViewModel
    {
        string SymbolName { get; }
        string ConditionString { get; }
        string PriceString { get; }
        IValueViewModel<ISymbolStatus> SymbolStatus { get; }
        IMobileCommand CancelPriceAlertCommand { get; }
    }

    /// <summary>A price alert row, following the alert's changes (on the UI thread); cancelling is refused on an account shared with the user.</summary>
    public sealed class PriceAlertViewModel : NotifyPropertyChangedBase, IPriceAlertViewModel, IDisposable
    {
        private readonly IUIThreadDispatcher _uiThread;

        /// <summary>
        /// The row gets its cancel action and edit check from its tab, so it never touches the
        /// repository; canEdit is read each time the command is queried.
        /// </summary>
        public PriceAlertViewModel(IPriceAlert alert, IValueViewModel<ISymbolStatus> symbolStatus, Action<IPriceAlert> cancel, Func<bool> canEdit, IUIThreadDispatcher uiThread)
        {
            Alert = alert;
            SymbolStatus = symbolStatus;
            CancelPriceAlertCommand = new MobileCommand(() => cancel(alert), canEdit);
            _uiThread = uiThread;
            // Alert updates may arrive off the UI thread, so OnUpdated posts its change
            // notification there.
            Alert.Updated += OnUpdated;
        }

        public IPriceAlert Alert { get; }
        public string SymbolName => Alert.SymbolName;
        /// <summary>
        /// Joins the quote type and the condition's character with a space.
        /// </summary>
        public string ConditionString => $"{Alert.QuoteType} {Alert.ConditionType.ToChar()}";
        /// <summary>
        /// Uses invariant culture, so the decimal separator is always a dot whatever the device
        /// culture.
        /// </summary>
        public string PriceString => Alert.Price.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public IValueViewModel<ISymbolStatus> SymbolStatus { get; }
        public IMobileCommand CancelPriceAlertCommand { get; }

        /// <summary>
        /// Passing null refreshes every property, because an update may change any of the alert's
        /// fields.
        /// </summary>
        private void OnUpdated() => _uiThread.ExecuteAsync(() => RaisePropertyChanged(null));

        /// <summary>
        /// Leaves SymbolStatus alone, because the tab gives the same instance to every row.
        /// </summary>
        public void Dispose() => Alert.Updated -= OnUpdated;
    }

    public interface IPriceAlertsListViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IUIThreadCollection<IPriceAlertViewModel> Items { get; }
        LoadingStatusViewModel LoadingStatusViewModel { get; }
        IMobileCommand CancelAllCommand { get; }
        bool IsCancelAllVisible { get; }
    }

    public interface IPriceAlertsTabViewModel : ITabViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        IPriceAlertsListViewModel ListViewModel { get; }
        string TabInfoMessage { get; }
    }

    /// <summary>No loading: the alerts are at hand.</summary>
    internal sealed class LoadedStatus : ILoadingStatusProvider
    {
        /// <summary>
        /// Fixed at false, so IsLoadingChanged ignores its subscribers: the value never changes.
        /// </summary>
        public bool IsLoading => false;
        public event Action IsLoadingChanged { add { } remove { } }
    }

    /// <summary>The domain services a price alerts tab reads and acts through.</summary>
    [Export(typeof(PriceAlertsTabServices))]
    public sealed class PriceAlertsTabServices
    {
        public PriceAlertsTabServices(IPriceAlertRepository repository, ICurrentLinkedAccountProvider linkedAccountProvider, IUIThreadDispatcher uiThread)
        {
            Repository = repository;
            LinkedAccountProvider = linkedAccountProvider;
            UIThread = uiThread;
        }

        public IPriceAlertRepository Repository { get; }
        public ICurrentLinkedAccountProvider LinkedAccountProvider { get; }
        public IUIThreadDispatcher UIThread { get; }

        /// <summary>Alerts of an account shared with the user can be seen, not changed.</summary>
        public bool IsAccountSharedWithMe => !string.IsNullOrEmpty(LinkedAccountProvider.CurrentLinkedAccount?.Value?.SharedWith);
    }

    /// <summary>
    /// A price alerts tab (all alerts, or one symbol's): rows follow the repository; each can be cancelled, or all
    /// at once, unless the account is shared with the user, which the message above the list then says.
    /// </summary>
    public abstract class PriceAlertsTabViewModelBase : NotifyPropertyChangedBase, IPriceAlertsTabViewModel, IPriceAlertsListViewModel, IDisposable
    {
        private readonly PriceAlertsTabServices _services;
        private readonly string _symbolName;
        private readonly UIThreadCollection<IPriceAlertViewModel> _items = new UIThreadCollection<IPriceAlertViewModel>();
        private readonly MobileCommand _cancelAllCommand;

        /// <summary>
        /// A null symbolName lists every alert, while a name limits the tab to that symbol's
        /// alerts.
        /// </summary>
        protected PriceAlertsTabViewModelBase(PriceAlertsTabServices services, string symbolName)
        {
            _services = services;
            _symbolName = symbolName;
            LoadingStatusViewModel = new LoadingStatusViewModel(new LoadedStatus());
            // Cancel all passes the tab's symbol name, which is null on the main tab, and is
            // offered only when editing is allowed and the list has rows.
            _cancelAllCommand = new MobileCommand(() => services.Repository.CancelAll(_symbolName), () => CanEdit && _items.Count > 0);
            // The tab subscribes before its first refresh, so a change raised in between still
            // triggers a rebuild.
            services.Repository.Items.Changed += Refresh;
            Refresh();
        }

        public string Title => MobileStrings.PriceAlerts;
        public IPriceAlertsListViewModel ListViewModel => this;
        public IUIThreadCollection<IPriceAlertViewModel> Items => _items;
        public LoadingStatusViewModel LoadingStatusViewModel { get; }
        public IMobileCommand CancelAllCommand => _cancelAllCommand;
        public bool IsCancelAllVisible => _items.Count > 0;
        /// <summary>
        /// Null hides the message while editing is allowed; on a shared account the message
        /// explains why cancelling is off.
        /// </summary>
        public string TabInfoMessage => CanEdit ? null : MobileStrings.YouCantEditPriceAlertsForSharedAccount;

        /// <summary>
        /// With no current linked account, SharedWith reads as null, so the account counts as not
        /// shared and editing is allowed.
        /// </summary>
        private bool CanEdit => !_services.IsAccountSharedWithMe;

        /// <summary>An alert names its symbol only, so its row shows no trading state.</summary>
        private static readonly IValueViewModel<ISymbolStatus> UnknownSymbolStatus = new ValueViewModel<ISymbolStatus>(new EmptySymbolStatus(SymbolState.Unknown));

        /// <summary>The alerts are read where the repository raises; the list the view lays out changes on the UI thread.</summary>
        private void Refresh()
        {
            // Rows are sorted by symbol name and then by id, so one symbol's alerts stay together
            // in a fixed order. Every row shares UnknownSymbolStatus and cancels its alert through
            // the repository by id.
            var rows = _services.Repository.Items.Where(a => _symbolName == null || a.SymbolName == _symbolName).OrderBy(a => a.SymbolName).ThenBy(a => a.Id)
                                .Select(alert => new PriceAlertViewModel(alert, UnknownSymbolStatus, a => _services.Repository.Cancel(a.Id), () => CanEdit, _services.UIThread)).ToList();
            _services.UIThread.ExecuteAsync(() =>
            {
                // Old rows are disposed before the list is cleared, so they stop listening to
                // their alerts.
                foreach (var old in _items.OfType<IDisposable>())
                    old.Dispose();
                _items.Clear();
                foreach (var row in rows)
                    _items.Add(row);
                // The visibility and the availability of cancel all both depend on the row count,
                // so both are refreshed after the swap.
                RaisePropertyChanged(nameof(IsCancelAllVisible));
                _cancelAllCommand.RaiseCanExecuteChanged();
            });
        }

        public void Dispose()
        {
            _services.Repository.Items.Changed -= Refresh;
        }
    }

    [Export(typeof(MainPriceAlertsTabViewModel), InstanceKind.PerDependency)]
    public class MainPriceAlertsTabViewModel : PriceAlertsTabViewModelBase
    {
        /// <summary>
        /// Passes no symbol name, so this tab lists every alert.
        /// </summary>
        public MainPriceAlertsTabViewModel(PriceAlertsTabServices services) : base(services, null)
        {
        }
    }

    [Export(typeof(SymbolPriceAlertsTabViewModel), InstanceKind.PerDependency)]
    public class SymbolPriceAlertsTabViewModel : PriceAlertsTabViewModelBase
    {
        /// <summary>
        /// A null symbol gives a null name, which makes this tab list every alert, the same as the
        /// main tab.
        /// </summary>
        public SymbolPriceAlertsTabViewModel(ISymbol symbol, PriceAlertsTabServices services) : base(services, symbol?.Name)
        {
        }
    }
}
