/*
 * Base for states without a usable exchanger: they cannot exchange, have no rate, throw from
 * Exchange and by default are not faulted. Activate and Deactivate do nothing unless overridden,
 * and each subclass decides every transition.
 */
using System;

namespace Common.Domain.Symbols.Exchangers.States
{
	public abstract class NotReadyExchangerState : IDeferExchangerState
	{
		public bool CanExchange
		{
			get { return false; }
		}

		public decimal? ExchangeRate
		{
			get { return null; }
		}

		public virtual bool IsFaulted
		{
			get { return false; }
		}

		public decimal Exchange(decimal value)
		{
			throw new InvalidOperationException();
		}

		public virtual void Activate()
		{
		}

		public virtual void Deactivate()
		{
		}

		public abstract IDeferExchangerState SetExchanger(IAssetExchanger assetExchanger);
		public abstract IDeferExchangerState Disconnect();
		public abstract IDeferExchangerState Fail();
		public abstract IDeferExchangerState RequestExchanger();
		public abstract IDeferExchangerState HandleDispose();
	}
}
