/*
 * Blotter feed store: the items, plus value sources that say whether updates or older history are
 * available. RequestUpdates and RequestMoreHistory are the matching requests, and Refresh reloads.
 * Loading and readiness status come from the two base interfaces.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Blotter.Events;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.ValueSources;

namespace Common.Domain.Blotter
{
	public interface IBlotterItemRepository : ILoadingStatusProvider, IReadyStatusProvider
	{
		IRepositoryItems<IBlotterItem> Items { get; }

		IValueSource<bool> HasUpdates { get; }

		IValueSource<bool> HasMoreHistory { get; }

		void RequestUpdates();

		void RequestMoreHistory();

		void Refresh();
	}
}
