/*
 * Relays one notification: each call to RaiseDuplicated fires Duplicated for the current
 * subscribers, and nothing is stored.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Watchlist
{
	[Export(typeof(IWatchlistDuplicatedNotificationService))]
	public class WatchlistDuplicatedNotificationService : IWatchlistDuplicatedNotificationService
	{
		public event System.Action Duplicated;

		public void RaiseDuplicated()
		{
			Duplicated.Raise();
		}
	}
}
