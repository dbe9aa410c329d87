/*
 * A strategy provider with an id, name, status and details. It notifies on general updates and on
 * favorite changes. IsFavorite is its only settable property, and Update takes another provider
 * instance as input.
 */
using Common.Domain.Equality;
using Common.Domain.Instrumentation;
using System;

namespace Common.Domain.Copy.StrategyProviders
{
	public interface IStrategyProvider : INotifyUpdated, IDomainObjectWithId
	{
		string Name { get; }

		bool IsFavorite { get; set; }
		StrategyProviderStatus Status { get; }
		IStrategyProviderDetails Details { get; }

		event Action IsFavoriteChanged;

		void Update(IStrategyProvider strategyProvider);

		void SetDeletedStatus();
	}
}
