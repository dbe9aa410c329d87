/*
 * Builds the create-price-alert screen from two parts. A symbol selector lists the enabled light
 * symbols and, on a pick, fetches the full symbol model on the main thread. A form model takes its
 * price, digits and pip size from that model. The selector announces each new model through
 * SymbolModelChanged, and the form then resets the price to the current bid or ask and rechecks
 * whether the alert can be created. Creating hands the alert to the price-alert repository and
 * then runs the callback the screen passes in. Disposal runs from the screen to the form to the
 * selector, each dropping its subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Common.Domain.Symbols.SymbolStatus;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    /// <summary>
    /// The symbols an alert can be set on, as the symbol selector lists them, and the chosen one with its current
    /// quotes; the chosen symbol's model is fetched from the symbol repository, asked from the main thread (where a symbol that
    /// is not loaded yet comes from the trading server; the user chooses on the UI thread).
    /// </summary>
    public sealed class AlertSymbolSelectorViewModel : NotifyPropertyChangedBase, IDisposable
    {
        /// <summary>A light symbol in the selector: its name, and its model once chosen (the light list holds none).</summary>
        private sealed class Item : ISymbolSelectorItemViewModel
        {
            public Item(ILightSymbol lightSymbol) => LightSymbol = lightSymbol;
            public ILightSymbol LightSymbol { get; }
            /// <summary>
            /// Filled only when a fetch for this item's selection succeeds while it is still
            /// selected, so it stays null for items never chosen or whose fetch failed or was
            /// outrun by another pick.
            /// </summary>
            public ISymbol Symbol { get; set; }
            public string Title => LightSymbol.Name;
            /// <summary>
            /// Every item shows a fixed status of unknown state; nothing in the selector updates
            /// it.
            /// </summary>
            public IValueViewModel<ISymbolStatus> SymbolStatus { get; } = new ValueViewModel<ISymbolStatus>(new EmptySymbolStatus(SymbolState.Unknown));
        }

        private readonly ISymbolRepository _symbolRepository;
        private readonly IMainThreadDispatcher _mainThread;
        private ISymbolSelectorItemViewModel _selectedSymbol;
        /// <summary>
        /// The model whose QuotesChanged this selector is subscribed to; SetSymbolModel is the only
        /// place it changes, so the subscription always follows it.
        /// </summary>
        private ISymbol _symbolModel;

        public AlertSymbolSelectorViewModel(ILazyLightSymbolRepository lightSymbolRepository, ISymbolRepository symbolRepository, IMainThreadDispatcher mainThread)
        {
            _symbolRepository = symbolRepository;
            _mainThread = mainThread;
            // Asks the light repository to load before its list is read; the list is copied here
            // once, so later changes to EnabledSymbols do not reach Symbols.
            lightSymbolRepository.LoadItemsIfNeeded();
            // Ordered by SortingNumber ascending, so symbols numbered 3, 1, 2 are listed as 1, 2,
            // 3.
            Symbols = lightSymbolRepository.EnabledSymbols.OrderBy(s => s.SortingNumber).Select(s => (ISymbolSelectorItemViewModel)new Item(s)).ToList();
        }

        public IReadOnlyList<ISymbolSelectorItemViewModel> Symbols { get; }

        public event Action SymbolModelChanged;

        public ISymbolSelectorItemViewModel SelectedSymbol
        {
            get => _selectedSymbol;
            set
            {
                // SetProperty returns false when the same item is set again, so re-picking the
                // shown symbol neither clears its model nor fetches it anew.
                if (!SetProperty(ref _selectedSymbol, value))
                    return;
                // Drops the old model first, so while the new one loads the quotes read null and
                // the form's price falls to zero, which keeps the alert from being created with
                // the old symbol's data.
                SetSymbolModel(null);
                if (value is Item item)
                    _mainThread.TryExecuteSyncOrSchedule(() =>
                        _symbolRepository.GetSymbolModelByName(item.LightSymbol.Name, PublicCancellationToken.None).Completed += result =>
                        {
                            // A fetch for an earlier pick can finish after the user picked again;
                            // comparing with the current selection drops such stale answers, and a
                            // failed fetch leaves the model null.
                            if (!result.Succeed || _selectedSymbol != value)
                                return;
                            item.Symbol = result.SymbolModel;
                            SetSymbolModel(result.SymbolModel);
                        }, PublicCancellationToken.None);
            }
        }

        public ISymbol SymbolModel => _symbolModel;

        /// <summary>
        /// Reads "bid / ask" with a dash for a side that has no quote, for example "- / 1.08015";
        /// null while no model is loaded.
        /// </summary>
        public string SelectedSymbolQuotes => _symbolModel == null ? null : $"{_symbolModel.Bid?.GetFormattedPrice() ?? "-"} / {_symbolModel.Ask?.GetFormattedPrice() ?? "-"}";

        /// <summary>
        /// Moves the quote subscription from the old model to the new one, then tells both the view
        /// and listeners; passing null only unsubscribes, which selection changes and Dispose rely
        /// on.
        /// </summary>
        private void SetSymbolModel(ISymbol symbol)
        {
            if (_symbolModel != null)
                _symbolModel.QuotesChanged -= OnQuotesChanged;
            _symbolModel = symbol;
            if (_symbolModel != null)
                _symbolModel.QuotesChanged += OnQuotesChanged;
            RaisePropertyChanged(nameof(SelectedSymbolQuotes));
            SymbolModelChanged?.Invoke();
        }

        private void OnQuotesChanged(QuoteType type) => RaisePropertyChanged(nameof(SelectedSymbolQuotes));

        /// <summary>
        /// This also raises SymbolModelChanged, so an owner that must not react removes its handler
        /// before calling it.
        /// </summary>
        public void Dispose() => SetSymbolModel(null);
    }

    public interface ICreateNewAlertContentViewModel : System.ComponentModel.INotifyPropertyChanged, Mobile.ViewModels.Validation.IViewModelWithValidation
    {
        AlertSymbolSelectorViewModel SymbolSelectorViewModel { get; }
        bool ShowPopup { get; set; }

        /// <summary>The price to watch; 0 while the symbol has no quote (an alert needs a positive price).</summary>
        decimal SpotPrice { get; set; }
        int Digits { get; }
        decimal PipSize { get; }
        string Comment { get; set; }
        SpotPriceType SpotPriceType { get; set; }
        ConditionType ConditionType { get; set; }
        bool AccountIsSharedWithMe { get; }
        IMobileCommand CreateAlertCommand { get; }
    }

    /// <summary>
    /// A new price alert: the symbol, which of its prices (bid or ask) to watch, whether it must rise to or fall to
    /// the given price, a comment, and whether to pop up; the price starts at the symbol's current one.
    /// </summary>
    public sealed class CreateNewAlertContentViewModel : NotifyPropertyChangedBase, ICreateNewAlertContentViewModel, IDisposable
    {
        private readonly IPriceAlertRepository _repository;
        private readonly ICurrentLinkedAccountProvider _linkedAccountProvider;
        private readonly MobileCommand _createAlertCommand;
        private readonly Action _created;
        private bool _showPopup = true;
        private decimal _spotPrice;
        private string _comment;
        private SpotPriceType _spotPriceType;
        private ConditionType _conditionType;

        public CreateNewAlertContentViewModel(AlertSymbolSelectorViewModel symbolSelector, IPriceAlertRepository repository, ICurrentLinkedAccountProvider linkedAccountProvider, Action created)
        {
            SymbolSelectorViewModel = symbolSelector;
            _repository = repository;
            _linkedAccountProvider = linkedAccountProvider;
            _created = created;
            // The command's CanExecute is CanCreate; it is re-raised whenever the price or the
            // symbol model changes, since those are the inputs that move.
            _createAlertCommand = new MobileCommand(Create, () => CanCreate);
            symbolSelector.SymbolModelChanged += OnSymbolModelChanged;
        }

        public AlertSymbolSelectorViewModel SymbolSelectorViewModel { get; }
        public bool ShowPopup { get => _showPopup; set => SetProperty(ref _showPopup, value); }
        public string Comment { get => _comment; set => SetProperty(ref _comment, value); }
        /// <summary>
        /// Both fall to zero while no symbol model is loaded; OnSymbolModelChanged raises them
        /// because nothing else notifies them.
        /// </summary>
        public int Digits => SymbolSelectorViewModel.SymbolModel?.DigitsInfo?.Digits ?? 0;
        public decimal PipSize => SymbolSelectorViewModel.SymbolModel?.DigitsInfo?.PipSize ?? 0m;
        /// <summary>
        /// An empty or missing SharedWith counts as not shared.
        /// </summary>
        public bool AccountIsSharedWithMe => !string.IsNullOrEmpty(_linkedAccountProvider.CurrentLinkedAccount?.Value?.SharedWith);

        /// <summary>The field's messages (none: a price that is not positive only keeps the alert from being set).</summary>
        public Mobile.ViewModels.Validation.ValidationErrors Errors { get; } = new Mobile.ViewModels.Validation.ValidationErrors();

        public decimal SpotPrice
        {
            get => _spotPrice;
            set
            {
                if (SetProperty(ref _spotPrice, value))
                    _createAlertCommand.RaiseCanExecuteChanged();
            }
        }

        public SpotPriceType SpotPriceType
        {
            get => _spotPriceType;
            set
            {
                // Switching sides resets the price to that side's current quote: with bid 1.0800
                // and ask 1.0802, a switch to ask gives 1.0802. Without a quote, the typed price
                // stays.
                if (SetProperty(ref _spotPriceType, value))
                    SpotPrice = CurrentPrice ?? SpotPrice;
            }
        }

        public ConditionType ConditionType { get => _conditionType; set => SetProperty(ref _conditionType, value); }

        public IMobileCommand CreateAlertCommand => _createAlertCommand;

        /// <summary>
        /// All three must hold: a selection, a price above zero and an account not shared with the
        /// user. While a model loads, SpotPrice is 0 and the button stays disabled.
        /// </summary>
        public bool CanCreate => SymbolSelectorViewModel.SelectedSymbol != null && _spotPrice > 0m && !AccountIsSharedWithMe;

        /// <summary>
        /// The bid when Bid is chosen, otherwise the ask; null when no model is loaded or that side
        /// has no quote.
        /// </summary>
        private decimal? CurrentPrice => (_spotPriceType == SpotPriceType.Bid ? SymbolSelectorViewModel.SymbolModel?.Bid : SymbolSelectorViewModel.SymbolModel?.Ask)?.Value;

        /// <summary>The digits go first: the price field shows the new price cut to the digits it holds.</summary>
        private void OnSymbolModelChanged()
        {
            RaisePropertyChanged(nameof(Digits));
            RaisePropertyChanged(nameof(PipSize));
            SpotPrice = CurrentPrice ?? 0m;
            // Needed for a new selection whose price stays 0: SpotPrice's setter then sees no
            // change and would not re-raise.
            _createAlertCommand.RaiseCanExecuteChanged();
        }

        private void Create()
        {
            // Sends the selection's title as the symbol name and maps the chosen side onto
            // QuoteType; Create is private and only the command calls it.
            _repository.Create(SymbolSelectorViewModel.SelectedSymbol.Title, _conditionType, _spotPrice,
                               _spotPriceType == SpotPriceType.Bid ? QuoteType.Bid : QuoteType.Ask, _comment, _showPopup);
            // The callback runs right after the request is handed over; in CreateNewAlertViewModel
            // it is the navigation service's GoBack.
            _created();
        }

        public void Dispose()
        {
            // The handler goes first because disposing the selector raises SymbolModelChanged,
            // which would otherwise reset this form's price and command during teardown.
            SymbolSelectorViewModel.SymbolModelChanged -= OnSymbolModelChanged;
            SymbolSelectorViewModel.Dispose();
        }
    }

    /// <summary>The create-alert screen; it closes once the alert is set.</summary>
    [Export(typeof(CreateNewAlertViewModel), InstanceKind.PerDependency)]
    public class CreateNewAlertViewModel : NotifyPropertyChangedBase, INavigatableViewModel, IDisposable
    {
        /// <summary>
        /// Exported per dependency, so every resolve gets a new screen with its own form and
        /// selector.
        /// </summary>
        public CreateNewAlertViewModel(ILazyLightSymbolRepository lightSymbolRepository, ISymbolRepository symbolRepository, IPriceAlertRepository repository,
                                       ICurrentLinkedAccountProvider linkedAccountProvider, INavigationService navigationService, IMainThreadDispatcher mainThread)
        {
            LightSymbolRepository = lightSymbolRepository;
            ContentViewModel = new CreateNewAlertContentViewModel(new AlertSymbolSelectorViewModel(lightSymbolRepository, symbolRepository, mainThread), repository,
                                                                  linkedAccountProvider, navigationService.GoBack);
        }

        private ILazyLightSymbolRepository LightSymbolRepository { get; }
        public string AnalyticScreenId => "CreateNewAlert";
        public ICreateNewAlertContentViewModel ContentViewModel { get; }
        /// <summary>
        /// True until the light symbol repository reports it is ready.
        /// </summary>
        public bool IsLoading => !LightSymbolRepository.IsReady;

        /// <summary>
        /// The cast holds because ContentViewModel is always the CreateNewAlertContentViewModel
        /// made in the constructor.
        /// </summary>
        public void Dispose() => ((IDisposable)ContentViewModel).Dispose();
    }
}
