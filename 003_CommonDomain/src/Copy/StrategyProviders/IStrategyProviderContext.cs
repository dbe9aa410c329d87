/*
 * Disposable holder of the current strategy provider, with separate events for swapping the
 * provider and for updating it.
 */
using System;

namespace Common.Domain.Copy.StrategyProviders
{
	public interface IStrategyProviderContext : IDisposable
	{
		IStrategyProvider StrategyProvider { get; }

		event Action StrategyProviderChanged;
		event Action StrategyProviderUpdated;
	}
}
