/*
 * Keeps a list of the symbols a broker message concerns in step with a repository made for one
 * currency. The list model hooks the repository's add, remove and clear events, replays the
 * repository's current contents once, and applies every change to the bound list on the UI thread.
 * Each entry wraps one symbol and carries a command that looks the full symbol model up by name on
 * the main thread and navigates to its overview once the lookup completes with a model. The
 * factory holds the shared services so callers pass only a currency. The list must be disposed to
 * unhook the events and release the repository it owns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Symbols.AffectedSymbols;
using Core.Binding.Core;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Symbols.AffectedSymbols
{
    /// <summary>
    /// A symbol a broker message concerns; a tap opens its overview, made on the main thread as the watchlist's are (the
    /// symbol and the overview's cards ask the trading server, whose replies come there).
    /// </summary>
    public sealed class AffectedSymbolItemViewModel
    {
        public AffectedSymbolItemViewModel(ILightSymbol symbol, ISymbolRepository symbolRepository, INavigationService navigationService,
                                           ISymbolOverviewViewModelFactory symbolOverviewFactory, IMainThreadDispatcher mainThread)
        {
            Symbol = symbol;
            // The command can run only while symbol.IsEnabled holds. The tap does no work at once:
            // it schedules the lookup on the main thread, and navigation happens later in the
            // Completed handler.
            ShowSymbolOverviewCommand = new MobileCommand(() => mainThread.TryExecuteSyncOrSchedule(() =>
                symbolRepository.GetSymbolModelByName(symbol.Name, PublicCancellationToken.None).Completed += result =>
                {
                    // A failed lookup and a successful one without a model both end here without
                    // navigating, so the tap has no visible effect.
                    if (result.Succeed && result.SymbolModel != null)
                        navigationService.Navigate(symbolOverviewFactory.Create(result.SymbolModel));
                }, PublicCancellationToken.None), () => symbol.IsEnabled);
        }

        public ILightSymbol Symbol { get; }

        public string Name => Symbol.Name;

        public string Description => Symbol.Description;

        public IMobileCommand ShowSymbolOverviewCommand { get; }
    }

    /// <summary>
    /// The symbols of a currency that a broker message concerns, in the repository's order; the
    /// list follows the repository while the screen lives.
    /// </summary>
    public sealed class AffectedSymbolListViewModel : NotifyPropertyChangedBase, INavigatableViewModel, IDisposable
    {
        private readonly IAffectedSymbolRepository _repository;
        private readonly Func<ILightSymbol, AffectedSymbolItemViewModel> _createItem;
        private readonly IUIThreadDispatcher _uiThread;
        /// <summary>
        /// The collection the view binds to; it is changed only inside _uiThread.ExecuteAsync
        /// callbacks.
        /// </summary>
        private readonly UIThreadCollection<AffectedSymbolItemViewModel> _items = new UIThreadCollection<AffectedSymbolItemViewModel>();

        public AffectedSymbolListViewModel(string currency, IAffectedSymbolRepositoryFactory repositoryFactory, ISymbolRepository symbolRepository,
                                           INavigationService navigationService, ISymbolOverviewViewModelFactory symbolOverviewFactory, IMainThreadDispatcher mainThread,
                                           IUIThreadDispatcher uiThread)
        {
            Currency = currency;
            _uiThread = uiThread;
            // The list owns this repository; Dispose releases it.
            _repository = repositoryFactory.Create(currency);
            // Captures the shared services so the event handlers can build an item from a symbol
            // alone.
            _createItem = symbol => new AffectedSymbolItemViewModel(symbol, symbolRepository, navigationService, symbolOverviewFactory, mainThread);
            // The handlers are hooked before the replay below, so a symbol added in between is not
            // lost. If it arrives both through the replay and through an event, the duplicate
            // check in OnItemsAdded keeps one entry.
            _repository.Items.ItemsAdded += OnItemsAdded;
            _repository.Items.ItemsRemoved += OnItemsRemoved;
            _repository.Items.Cleared += OnCleared;
            // ToList copies the current contents, so the queued handler works on a snapshot rather
            // than on the repository's live collection.
            OnItemsAdded(_repository.Items.ToList());
        }

        public string AnalyticScreenId => "AffectedSymbols";

        public string Currency { get; }

        public IUIThreadCollection<AffectedSymbolItemViewModel> Items => _items;

        /// <summary>The repository raises off the UI thread; the list the view lays out changes on it.</summary>
        private void OnItemsAdded(IReadOnlyCollection<ILightSymbol> symbols) => _uiThread.ExecuteAsync(() =>
        {
            // Skips symbols already listed, compared by reference. Each check scans the whole
            // list, so adding 5 symbols to 100 items takes up to 500 comparisons.
            foreach (var symbol in symbols.Where(s => _items.All(i => i.Symbol != s)))
                _items.Add(_createItem(symbol));
        });

        private void OnItemsRemoved(IReadOnlyCollection<ILightSymbol> symbols) => _uiThread.ExecuteAsync(() =>
        {
            // ToList collects the matches first, because removing from _items while the query
            // still enumerates it would throw.
            foreach (var item in _items.Where(i => symbols.Contains(i.Symbol)).ToList())
                _items.Remove(item);
        });

        private void OnCleared() => _uiThread.ExecuteAsync(_items.Clear);

        public void Dispose()
        {
            // Unhooking comes before the repository is disposed, so its events no longer reach
            // this list; callbacks already queued on the UI thread can still run.
            _repository.Items.ItemsAdded -= OnItemsAdded;
            _repository.Items.ItemsRemoved -= OnItemsRemoved;
            _repository.Items.Cleared -= OnCleared;
            _repository.Dispose();
        }
    }

    /// <summary>Opens the list of the symbols of a currency.</summary>
    public interface IAffectedSymbolListViewModelFactory
    {
        AffectedSymbolListViewModel Create(string currency);
    }

    [Core.Container.Attributes.Export(typeof(IAffectedSymbolListViewModelFactory))]
    public sealed class AffectedSymbolListViewModelFactory : IAffectedSymbolListViewModelFactory
    {
        private readonly IAffectedSymbolRepositoryFactory _repositoryFactory;
        private readonly ISymbolRepository _symbolRepository;
        private readonly INavigationService _navigationService;
        private readonly ISymbolOverviewViewModelFactory _symbolOverviewFactory;
        private readonly IMainThreadDispatcher _mainThread;
        private readonly IUIThreadDispatcher _uiThread;

        public AffectedSymbolListViewModelFactory(IAffectedSymbolRepositoryFactory repositoryFactory, ISymbolRepository symbolRepository,
                                                  INavigationService navigationService, ISymbolOverviewViewModelFactory symbolOverviewFactory,
                                                  IMainThreadDispatcher mainThread, IUIThreadDispatcher uiThread)
        {
            _mainThread = mainThread;
            _uiThread = uiThread;
            _repositoryFactory = repositoryFactory;
            _symbolRepository = symbolRepository;
            _navigationService = navigationService;
            _symbolOverviewFactory = symbolOverviewFactory;
        }

        /// <summary>
        /// Every call builds a new list with its own repository, which the caller must dispose.
        /// </summary>
        public AffectedSymbolListViewModel Create(string currency) =>
            new AffectedSymbolListViewModel(currency, _repositoryFactory, _symbolRepository, _navigationService, _symbolOverviewFactory, _mainThread, _uiThread);
    }
}
