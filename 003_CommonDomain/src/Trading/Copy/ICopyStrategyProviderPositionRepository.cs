/*
 * Repository that loads positions in steps: Items holds what is loaded so far, LoadMore asks for
 * more while CanLoadMore holds, and ReadyToLoadMore signals another step can start.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Trading.Copy
{
	public interface ICopyStrategyProviderPositionRepository : IReadyStatusProvider, IDisposable
	{
		IRepositoryItems<ICIdPosition> Items { get; }
		bool CanLoadMore { get; }

		event Action ReadyToLoadMore;

		void LoadMore();
	}
}
