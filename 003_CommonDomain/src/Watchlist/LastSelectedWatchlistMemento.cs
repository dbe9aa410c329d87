/*
 * Persists the key and name of the last selected watchlist as a root memento; the class map binds
 * each property to its stored field name.
 */
using Common.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Common.Domain.Watchlist
{
	public class LastSelectedWatchlistMemento : IRootMemento
	{
		public LastSelectedWatchlistMemento()
		{
			// Both values default to empty strings, so a new memento never holds null.
			SelectedWatchlistKey = string.Empty;
			SelectedWatchlistName = string.Empty;
		}

		public string SelectedWatchlistKey { get; set; }
		public string SelectedWatchlistName { get; set; }
	}

	internal class LastSelectedWatchlistMementoMap : ClassMap<LastSelectedWatchlistMemento>
	{
		public LastSelectedWatchlistMementoMap()
		{
			// The stored field names spell WatchList with a capital L; changing these strings
			// changes which stored fields are read.
			Map("SelectedWatchListKey", t => t.SelectedWatchlistKey,
					(t, value) => t.SelectedWatchlistKey = value);

			Map("SelectedWatchListName", t => t.SelectedWatchlistName,
					(t, value) => t.SelectedWatchlistName = value);
		}
	}
}
