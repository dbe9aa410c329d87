/*
 * Mutable strategy provider whose Id is fixed while its name, status and details can be replaced.
 * Update copies those three values from another provider and raises Updated. SetDeletedStatus
 * marks the provider deleted once.
 */
using System;
using Common.Domain.Equality;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Copy.StrategyProviders
{
    public class StrategyProvider : IStrategyProvider
	{
		private bool _isFavorite;

		public StrategyProvider(
			long id,
			string strategyProviderName,
			StrategyProviderStatus status,
			IStrategyProviderDetails details)
		{
			Id = id;

			Name = strategyProviderName;
			Status = status;
			Details = details;
		}

		public event Action Updated;

		public event Action IsFavoriteChanged;

		public bool IsFavorite
		{
			get { return _isFavorite; }
			set
			{
				_isFavorite = value;
				// The event is raised on every assignment, even when the value has not changed.
				IsFavoriteChanged.Raise();
			}
		}

		public long Id { get; }

		public string Name { get; private set; }

		public StrategyProviderStatus Status { get; private set; }

		public IStrategyProviderDetails Details { get; private set; }

		public void Update(IStrategyProvider strategyProvider)
		{
			Name = strategyProvider.Name;
			Details = strategyProvider.Details;
			Status = strategyProvider.Status;

			Updated.Raise();
		}

		public void SetDeletedStatus()
		{
			// Already deleted means no change and no Updated event, so repeated calls stay quiet.
			if(Status == StrategyProviderStatus.Deleted)
			{
				return;
			}

			Status = StrategyProviderStatus.Deleted;

			Updated.Raise();
		}
	}
}
