/*
 * Derives a ready flag that is true only while all source providers are ready, following them
 * through their IsReadyChanged events. The constructors compute the initial value silently, with
 * no events. Later source changes recompute it through the base setter, which raises events only
 * on an actual change. Dispose must run on the main thread and unsubscribes every source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Application.Ready
{
	public class ReadyStatusWrapper : ReadyStatusProviderBase, IDisposable
	{
		private readonly List<IReadyStatusProviderBase> _sourceProviders;

		public ReadyStatusWrapper(IReadyStatusProviderBase sourceProvider) : base(ThreadKind.Main)
		{
			_sourceProviders = new List<IReadyStatusProviderBase> {sourceProvider};
			sourceProvider.IsReadyChanged += OnSourceIsReadyChanged;

			InitializeIsReadyWithoutTriggeringEvents(CalculateIsReady());
		}

		public ReadyStatusWrapper(params IReadyStatusProviderBase[] sourceProviders) : base(ThreadKind.Main)
		{
			_sourceProviders = new List<IReadyStatusProviderBase>(sourceProviders);
			foreach (var provider in _sourceProviders)
			{
				provider.IsReadyChanged += OnSourceIsReadyChanged;
			}

			InitializeIsReadyWithoutTriggeringEvents(CalculateIsReady());
		}

		protected void AddReadyDependency(IReadyStatusProvider readyStatusProvider)
		{
			_sourceProviders.Add(readyStatusProvider);
			readyStatusProvider.IsReadyChanged += OnSourceIsReadyChanged;
			// Combines the new dependency with AND. A ready wrapper (true) given a not-ready
			// source becomes false and raises events. A false wrapper stays false whatever the new
			// source reports.
			IsReady &= readyStatusProvider.IsReady;
		}

		private void OnSourceIsReadyChanged()
		{
			UpdateIsReady();
		}

		private bool CalculateIsReady()
		{
			return _sourceProviders.All(provider => provider.IsReady);
		}

		private void UpdateIsReady()
		{
			IsReady = CalculateIsReady();
		}

		public virtual void Dispose()
		{
			ThreadAssert.IsMain();

			foreach (var provider in _sourceProviders)
			{
				provider.IsReadyChanged -= OnSourceIsReadyChanged;
			}
		}
	}
}
