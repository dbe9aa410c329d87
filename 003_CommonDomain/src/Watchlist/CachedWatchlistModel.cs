/*
 * Presents the last selected watchlist as a read-only model built from persisted mementos. The key
 * and name come from the last-selected memento and the symbols come from the symbols memento. This
 * lets a watchlist be shown before the live repositories are ready. Each dependency request gets
 * its own instance.
 */
using System;
using System.Linq;
using Common.Domain.Application.Events;
using Common.Domain.CId.Watchlist;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Watchlist
{
	[Export(typeof(CachedWatchlistModel))]
	[InstancePerDependency]
	public class CachedWatchlistModel : IWatchlistModel
	{
		private readonly LastSelectedWatchlistMemento _lastSelectedWatchlistMemento;
		private readonly WatchlistSymbolsRootMemento _watchlistSymbolMemento;

		public CachedWatchlistModel(WatchlistSymbolsRootMemento watchlistSymbolMemento, LastSelectedWatchlistMemento lastSelectedWatchlistMemento)
		{
			_watchlistSymbolMemento = watchlistSymbolMemento;
			_lastSelectedWatchlistMemento = lastSelectedWatchlistMemento;
		}

		public string Key => _lastSelectedWatchlistMemento.SelectedWatchlistKey.NotNull();
		public string Name => _lastSelectedWatchlistMemento.SelectedWatchlistName.NotNull();
		/// <summary>
		/// Rebuilt from the memento on every read, so each access returns a new array in memento
		/// order.
		/// </summary>
		public string[] Symbols => _watchlistSymbolMemento.Symbols.Select(memento => memento.SymbolName).ToArray();

		public bool IsEditable => false;
		public IEvent<ISymbolsChangedEventListener> SymbolsChangedEvent => new Event<ISymbolsChangedEventListener>();

		public event Action SortOrderChanged;
		public event Action<string> NameChanged;
	}
}
