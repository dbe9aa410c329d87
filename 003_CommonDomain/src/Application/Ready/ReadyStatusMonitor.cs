/*
 * Combines several ready-status providers into one that is ready only while all of them are ready.
 * On construction it attaches one shared listener to each provider's IsReadyChangedEvent and
 * computes the initial state. Any later change recomputes the whole conjunction. Dispose detaches
 * that same listener instance. The exported factory simply wraps the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Application.Ready
{
	public sealed class ReadyStatusMonitor : ReadyStatusProviderBase, IReadyStatusMonitor
	{
		private readonly IsReadyChangedEventListener _isReadyChangedEventListener;
		private readonly IReadyStatusProvider[] _providers;

		public ReadyStatusMonitor(params IReadyStatusProvider[] providers) : base(ThreadKind.Main)
		{
			_providers = providers;
			_isReadyChangedEventListener = new IsReadyChangedEventListener(OnProviderIsReadyChanged);

			// Subscribing before the first UpdateIsReady means a provider that changes afterwards
			// is always seen.
			SetupSubscription(providers);
			UpdateIsReady();
		}

		private void SetupSubscription(IEnumerable<IReadyStatusProvider> providers)
		{
			foreach (var provider in providers)
			{
				provider.IsReadyChangedEvent.AddListener(_isReadyChangedEventListener, true);
			}
		}

		private void OnProviderIsReadyChanged(IReadyStatusProvider readyStatusProvider)
		{
			UpdateIsReady();
		}

		private void UpdateIsReady()
		{
			// With no providers, All returns true, so an empty monitor reports ready.
			IsReady = _providers.All(statusProvider => statusProvider.IsReady);
		}

		public void Dispose()
		{
			foreach (var provider in _providers)
			{
				provider.IsReadyChangedEvent.RemoveListener(_isReadyChangedEventListener);
			}
		}
	}

	[Export(typeof (IReadyStatusMonitorFactory))]
	public class ReadyStatusMonitorFactory : IReadyStatusMonitorFactory
	{
		public IReadyStatusMonitor Create(params IReadyStatusProvider[] providers)
		{
			return new ReadyStatusMonitor(providers);
		}
	}
}
