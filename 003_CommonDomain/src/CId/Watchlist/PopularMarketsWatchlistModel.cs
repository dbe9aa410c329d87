/*
 * A read-only built-in watchlist of popular markets with a fixed key and a localized name. Its
 * symbols start empty and are replaced wholesale by Update, which logs them and notifies the
 * symbol listeners. It subscribes to culture changes at construction so it can raise NameChanged
 * when the language changes. Dispose removes that subscription.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;
using System;
using Common.Domain.Application.Events;
using Common.Domain.Localization;
using Mobile.LocalizedStrings;


namespace Common.Domain.CId.Watchlist
{
    [PublicAPI]
    public class PopularMarketsWatchlistModel : IWatchlistModel, ICurrentCultureChangedListener, IDisposable
    {
        [NotNull] private readonly ICurrentCultureService _currentCultureService;

        [NotNull] private readonly Event<ISymbolsChangedEventListener> _symbolsChangedEvent = new Event<ISymbolsChangedEventListener>();
        public const string PopularMarketsKey = "POPULAR_MARKETS";
        [NotNull] private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CurrentWatchlistSymbolRepository");

        public PopularMarketsWatchlistModel([NotNull] ICurrentCultureService currentCultureService)
        {
            _currentCultureService = currentCultureService;
            Symbols = Array.Empty<string>();

            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
        }

        public void OnCurrentCultureChanged()
        {
            // Raises NameChanged with Name as read now, after the culture switch.
            NameChanged?.Invoke(Name);
        }

        [NotNull]
        public string Key => PopularMarketsKey;

        [NotNull] public string Name => MobileStrings.MarketWatch_PopularMarkets;

        [NotNull, ItemCanBeNull]
        public string[] Symbols { get; private set; }

        public bool IsEditable => false;

        public IEvent<ISymbolsChangedEventListener> SymbolsChangedEvent => _symbolsChangedEvent;

        public event Action SortOrderChanged;

        public void Update(params string[] symbols)
        {
            // There is no equality check, unlike the editable model: every call replaces the array
            // and notifies listeners, even when the symbols are unchanged.
            Symbols = symbols;

            _logger.Info(FormattableString.Invariant($"CTXM-11947 Symbols were updated for Popular Markets watchlist: {String.Join(",", symbols)}"));

            _symbolsChangedEvent.ForEachListener(l => l.OnSymbolsChanged(Key));
        }

        public event Action<string> NameChanged;

        public void Dispose()
        {
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
        }
    }
}
