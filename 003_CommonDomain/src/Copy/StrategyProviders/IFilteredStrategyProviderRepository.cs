/*
 * Adds paging state to the provider repository: CanLoadMore with its own change event, plus an
 * event raised when sorting is applied.
 */
using System;

namespace Common.Domain.Copy.StrategyProviders
{
	public interface IFilteredStrategyProviderRepository : IStrategyProviderRepositoryBase
	{
		bool CanLoadMore { get; }

		event Action CanLoadMoreChanged;
		event Action SortingApplied;
	}
}
