using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Watchlist;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Watchlist
{
	/// <summary>The watchlist the user has selected; ready once the live watchlists are.</summary>
	public interface ICurrentWatchlistRepository : IReadyStatusProviderExtended, IDisposable
	{
		IWatchlistModel Current { get; set; }

		event Action CurrentChanged;
		event Action SortOrderChanged;
		event Action SymbolsChanged;
	}

	/// <summary>The symbols of the current watchlist; loading until the server symbols are applied.</summary>
	public interface ICurrentWatchlistSymbolRepository : ILoadingStatusProvider, IDisposable
	{
		IRepositoryItemsCollection<IWatchlistSymbolWrapper> Items { get; }

		event Action SymbolsOrderChanged;
	}

	/// <summary>Every watchlist offered: popular markets and the cloud ones, or the cached one before they are ready.</summary>
	public interface IAllWatchlistRepository : IDisposable
	{
		IResettableRepositoryItems<IWatchlistModel> Items { get; }
	}

	/// <summary>Items that are replaced all at once; <see cref="Reset"/> tells of it.</summary>
	public interface IResettableRepositoryItems<out T> : IEnumerable<T>
	{
		event Action Reset;
	}

	public interface IWatchlistDuplicatedNotificationService
	{
		event Action Duplicated;
		void RaiseDuplicated();
	}
}
