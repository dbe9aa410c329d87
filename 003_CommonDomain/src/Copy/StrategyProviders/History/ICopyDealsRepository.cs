/*
 * Disposable store of copied deals that exposes them as repository items and reports its loading
 * status.
 */
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using System;

namespace Common.Domain.Copy.StrategyProviders.History
{
	public interface ICopyDealsRepository : IDisposable, ILoadingStatusProvider
	{
		IRepositoryItems<ICopyDeal> Items { get; }
	}
}
