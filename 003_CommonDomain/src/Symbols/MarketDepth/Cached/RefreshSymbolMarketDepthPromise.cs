/*
 * Refreshes one symbol's market depth as a promise: it subscribes to the symbol, then succeeds
 * once both the ask and bid depth models have raised MarketDepthUpdated at least once. It fails at
 * construction if the subscription manager or repository is not ready. Afterwards it fails on the
 * first timeout tick or on any ready-state change of either. Cleanup detaches every handler,
 * disposes the timer and drops the subscription.
 */
using System;
using Common.Domain.Promises;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Domain.Symbols.MarketDepth.Cached;

[Export(typeof(IRefreshSymbolMarketDepthPromise),
	InstanceKind.PerRequest)]
public class RefreshSymbolMarketDepthPromise : Promise<PromiseResult>,
	IRefreshSymbolMarketDepthPromise
{
	private readonly IMarketDepthModel _askMarketDepthModel;
	private readonly IMarketDepthModel _bidMarketDepthModel;
	private readonly IMarketDepthRepository _marketDepthRepository;
	private readonly IMarketDepthSubscriptionManager _marketDepthSubscriptionManager;
	private readonly ISubscription _subscription;
	private readonly IPowerConsumingMainThreadTimer _timeoutTimer;
	private bool _askMarketDepthUpdated;
	private bool _bidMarketDepthUpdated;

	[Obsolete("Use async await instead")]
	public RefreshSymbolMarketDepthPromise(
		ISymbol symbolModel,
		IMarketDepthRepository marketDepthRepository,
		IMarketDepthSubscriptionManager marketDepthSubscriptionManager,
		IPowerConsumingMainThreadTimerFactory powerConsumingMainThreadTimerFactory,
		IRefreshMarketDepthTimeoutProvider refreshMarketDepthTimeoutProvider)
	{
		_marketDepthRepository = marketDepthRepository;
		_marketDepthSubscriptionManager = marketDepthSubscriptionManager;

		//If it's not ready we cannot receive market depth
		if (!_marketDepthSubscriptionManager.IsReady || !_marketDepthRepository.IsReady)
		{
			// Fails before the subscription, models and timer are created, so those fields stay
			// null; Cleanup checks each of them.
			RaiseFailed();
			return;
		}

		_subscription = _marketDepthSubscriptionManager.Subscribe(symbolModel.Id, false);

		_askMarketDepthModel = _marketDepthRepository.GetMarketDepthForSymbol(symbolModel, MarketDepthQuoteType.Ask);
		_bidMarketDepthModel = _marketDepthRepository.GetMarketDepthForSymbol(symbolModel, MarketDepthQuoteType.Bid);

		// Periodic timer set to the provider's Timeout, 10 seconds in
		// RefreshMarketDepthTimeoutProvider; its first tick fails the promise.
		_timeoutTimer = powerConsumingMainThreadTimerFactory.Create(ScheduleMode.Periodic);
		_timeoutTimer.Interval = refreshMarketDepthTimeoutProvider.Timeout;
		_timeoutTimer.Start();
		_timeoutTimer.Tick += OnTimeoutTimerTick;

		_marketDepthRepository.IsReadyChanged += OnMarketDepthRepositoryIsReadyChanged;
		_marketDepthSubscriptionManager.IsReadyChanged += OnMarketDepthSubscriptionManagerIsReadyChanged;
		_askMarketDepthModel.MarketDepthUpdated += OnAskMarketDepthUpdated;
		_bidMarketDepthModel.MarketDepthUpdated += OnBidMarketDepthUpdated;
	}

	private void OnTimeoutTimerTick()
	{
		RaiseFailed();
	}

	private void OnBidMarketDepthUpdated()
	{
		_bidMarketDepthUpdated = true;
		CheckIfCompleted();
	}

	private void OnAskMarketDepthUpdated()
	{
		_askMarketDepthUpdated = true;
		CheckIfCompleted();
	}

	/// <summary>
	/// Both flags stay set once raised, so arrival order does not matter: an ask update followed by
	/// a bid update completes on the bid one.
	/// </summary>
	private void CheckIfCompleted()
	{
		if (_askMarketDepthUpdated && _bidMarketDepthUpdated)
		{
			RaiseCompleted(PromiseResult.Success);
		}
	}

	/// <summary>
	/// A ready-state change in either direction fails the refresh.
	/// </summary>
	private void OnMarketDepthSubscriptionManagerIsReadyChanged()
	{
		RaiseFailed();
	}

	private void OnMarketDepthRepositoryIsReadyChanged()
	{
		RaiseFailed();
	}

	private void RaiseFailed()
	{
		RaiseCompleted(PromiseResult.Failure);
	}

	protected override void Cleanup()
	{
		_marketDepthRepository.IsReadyChanged -= OnMarketDepthRepositoryIsReadyChanged;
		_marketDepthSubscriptionManager.IsReadyChanged -= OnMarketDepthSubscriptionManagerIsReadyChanged;

		if (_askMarketDepthModel != null)
		{
			_askMarketDepthModel.MarketDepthUpdated -= OnAskMarketDepthUpdated;
		}

		if (_bidMarketDepthModel != null)
		{
			_bidMarketDepthModel.MarketDepthUpdated -= OnBidMarketDepthUpdated;
		}

		if (_timeoutTimer != null)
		{
			_timeoutTimer.Tick -= OnTimeoutTimerTick;
			_timeoutTimer.Dispose();
		}

		// Null when the constructor failed early.
		_subscription?.Unsubscribe();

		base.Cleanup();
	}
}
