/*
 * Deferred-exchanger state used once an asset exchanger is available: it forwards Exchange and
 * CanExchange to that exchanger and caches its exchange rate. Activate subscribes to spot quotes
 * of the exchanger's related symbols and listens for rate changes; Deactivate undoes both, so it
 * must follow Activate. A rate change clears the cache and notifies the context. Only Disconnect
 * and HandleDispose leave this state, and the other transitions throw.
 */
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.Exchangers.States
{
	public class AutoSubscribingInitializedState : IExchangeRateChangedListener, IDeferExchangerState
	{
		private readonly IAssetExchanger _assetExchanger;
		private readonly IDeferExchangerContext _context;
		private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
		private decimal? _exchangeRate;
		private bool         _exchangeRateCalculated;

		private ISubscription _subscription;

		public AutoSubscribingInitializedState(IAssetExchanger assetExchanger, IDeferExchangerContext context, ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager)
		{
			_assetExchanger = assetExchanger;
			_context = context;
			_spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
		}

		/// <summary>
		/// Never assigned, so always false.
		/// </summary>
		public bool IsFaulted { get; }

		public bool CanExchange
		{
			get { return _assetExchanger.CanExchange; }
		}

		public decimal? ExchangeRate
		{
			get
			{
				if (!_exchangeRateCalculated)
				{
					// The result stays cached until the next rate-change notification, including a
					// null taken while CanExchange is false.
					_exchangeRate = CanExchange ? _assetExchanger.GetExchangeRate() : new decimal?();
					_exchangeRateCalculated = true;
				}

				return _exchangeRate;
			}
		}

		public void Activate()
		{
			_subscription = _spotQuoteSubscriptionManager.SubscribeToSymbols(_assetExchanger.RelatedSymbols);
			_assetExchanger.ExchangeRateChangedEvent.AddListener(this);
		}

		public void Deactivate()
		{
			_subscription.Unsubscribe();
			_assetExchanger.ExchangeRateChangedEvent.RemoveListener(this);
		}

		public decimal Exchange(decimal value)
		{
			return _assetExchanger.Exchange(value);
		}

		public IDeferExchangerState SetExchanger(IAssetExchanger assetExchanger)
		{
			throw new InvalidStateTransitionException();
		}

		public IDeferExchangerState Disconnect()
		{
			return _context.CreateDisconnected();
		}

		public IDeferExchangerState Fail()
		{
			throw new InvalidStateTransitionException();
		}

		public IDeferExchangerState RequestExchanger()
		{
			throw new InvalidStateTransitionException();
		}

		public IDeferExchangerState HandleDispose()
		{
			return _context.CreateDisposed();
		}

		void IExchangeRateChangedListener.OnExchangeRateChanged(IAssetExchanger exchanger)
		{
			// Clearing the flag makes the next ExchangeRate read recompute the rate from the
			// exchanger.
			_exchangeRateCalculated = false;
			_context.OnChanged();
		}
	}
}
