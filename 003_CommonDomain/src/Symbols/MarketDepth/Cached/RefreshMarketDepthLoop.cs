/*
 * Refreshes registered symbols one at a time in repeating passes. A pass starts when the restart
 * timer fires: the queue is filled from the registered set and RefreshSymbolModel is raised for
 * its head. The handler must call TryMoveNext when that refresh ends; this drops the head and
 * raises the next one, or, once the queue drains, arms the restart timer for another pass. On a
 * slow connection TryMoveNext waits on the second timer and retries.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Connection;
using Common.Domain.Timers;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Threading.Timers;

namespace Common.Domain.Symbols.MarketDepth.Cached;

[Export(typeof(IRefreshMarketDepthLoop),
	InstanceKind.PerRequest)]
public class RefreshMarketDepthLoop : IRefreshMarketDepthLoop
{
	private readonly IActiveStateMainThreadTimer _loopRestartTimer;

	private readonly IMarketDataConnectionSpeedMonitor _marketDataConnectionSpeedMonitor;
	/// <summary>
	/// Registered symbols; the queue holds the current pass, and entries removed from this set are
	/// skipped when reached.
	/// </summary>
	private readonly HashSet<ISymbol> _refreshedSymbols = new();
	private readonly Queue<ISymbol> _refreshedSymbolsQueue = new();

	private readonly IActiveStateMainThreadTimer _slowConnectionDelayTimer;

	public RefreshMarketDepthLoop(
		IMarketDataConnectionSpeedMonitor marketDataConnectionSpeedMonitor,
		IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory,
		IRefreshMarketDepthDelayProvider refreshMarketDepthDelayProvider)
	{
		_marketDataConnectionSpeedMonitor = marketDataConnectionSpeedMonitor;
		// Both timers are periodic, but each tick handler stops its own timer first, so every
		// Start yields one tick.
		_loopRestartTimer = activeStateMainThreadTimerFactory.Create(ScheduleMode.Periodic);
		_slowConnectionDelayTimer = activeStateMainThreadTimerFactory.Create(ScheduleMode.Periodic);
		_loopRestartTimer.Interval = refreshMarketDepthDelayProvider.RestartDelay;
		_slowConnectionDelayTimer.Interval = refreshMarketDepthDelayProvider.SlowConnectionWaitDelay;

		_loopRestartTimer.Tick += OnLoopRestartTimerTick;
		_slowConnectionDelayTimer.Tick += OnSlowConnectionDelayTimerTick;
	}

	public event Action<ISymbol> RefreshSymbolModel;

	public void AddSymbol(ISymbol symbolModel)
	{
		_refreshedSymbols.Add(symbolModel);

		// Only the first symbol starts the loop; later ones join at the next pass.
		if (_refreshedSymbols.Count == 1)
		{
			_loopRestartTimer.Start();
		}
	}

	public void RemoveSymbol(ISymbol symbolModel)
	{
		_refreshedSymbols.Remove(symbolModel);
	}

	public void Clear()
	{
		// After Clear, a late TryMoveNext at normal speed finds nothing queued or registered and
		// starts no timer.
		_slowConnectionDelayTimer.Stop();
		_loopRestartTimer.Stop();

		_refreshedSymbols.Clear();
		_refreshedSymbolsQueue.Clear();
	}

	public void TryMoveNext()
	{
		if (_marketDataConnectionSpeedMonitor.ConnectionSpeed == ConnectionSpeed.Normal)
		{
			// The head stays queued while its refresh runs, so it is dequeued only here.
			TryDequeueTopSymbolModel();
			TryRefreshNextSymbolModel();
			return;
		}

		// Any speed other than Normal delays the step by SlowConnectionWaitDelay, and the speed is
		// rechecked on each tick.
		_slowConnectionDelayTimer.Start();
	}

	private void OnSlowConnectionDelayTimerTick()
	{
		_slowConnectionDelayTimer.Stop();
		TryMoveNext();
	}

	private void TryRefreshNextSymbolModel()
	{
		var symbolModel = TryGetNextSymbolModelForRefresh();

		if (symbolModel == null)
		{
			// Pass finished: if symbols remain, the next pass starts after RestartDelay; otherwise
			// the loop idles until AddSymbol brings the count back to 1.
			StartLoopRestartTimerIfNeeded();
			return;
		}

		RefreshSymbolModel.Raise(symbolModel);
	}

	private void StartLoopRestartTimerIfNeeded()
	{
		if (_refreshedSymbols.Count > 0)
		{
			_loopRestartTimer.Start();
		}
	}

	private void OnLoopRestartTimerTick()
	{
		_loopRestartTimer.Stop();

		// Every symbol may have been removed during the delay.
		if (_refreshedSymbols.Count > 0)
		{
			RestartRefreshLoop();
		}
	}

	private void RestartRefreshLoop()
	{
		InitializeSymbolsQueue();
		TryRefreshNextSymbolModel();
	}

	private void InitializeSymbolsQueue()
	{
		foreach (var symbolModel in _refreshedSymbols)
		{
			_refreshedSymbolsQueue.Enqueue(symbolModel);
		}
	}

	private ISymbol TryGetNextSymbolModelForRefresh()
	{
		while (_refreshedSymbolsQueue.Count > 0)
		{
			var symbolModel = _refreshedSymbolsQueue.Peek();

			if (_refreshedSymbols.Contains(symbolModel))
			{
				// Peeked, not dequeued; TryMoveNext removes it after the refresh.
				return symbolModel;
			}

			// Dropped because RemoveSymbol ran after the pass was queued.
			_refreshedSymbolsQueue.Dequeue();
		}

		return null;
	}

	private void TryDequeueTopSymbolModel()
	{
		if (_refreshedSymbolsQueue.Count == 0)
		{
			return;
		}

		_refreshedSymbolsQueue.Dequeue();
	}

	public void Dispose()
	{
		_loopRestartTimer.Tick -= OnLoopRestartTimerTick;
		_slowConnectionDelayTimer.Tick -= OnSlowConnectionDelayTimerTick;

		_slowConnectionDelayTimer.Dispose();

		_loopRestartTimer.Dispose();
	}
}
