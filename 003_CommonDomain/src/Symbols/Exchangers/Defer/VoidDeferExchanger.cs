/*
 * Null-object IDeferExchanger: it can never exchange, reports no rate, is never faulted and throws
 * from Exchange.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers.Defer
{
	public class VoidDeferExchanger : IDeferExchanger
	{
		private readonly IPromise<GetRelatedSymbolsPromiseResult> _getRelatedSymbolsPromise;

		public VoidDeferExchanger()
		{
			// Created once and reused, so every GetRelatedSymbols call returns this
			// already-resolved, unsuccessful promise with an empty symbol array.
			_getRelatedSymbolsPromise = Promise.WithResult(new GetRelatedSymbolsPromiseResult(false, new ISymbol[0]));
		}

		public bool CanExchange
		{
			get { return false; }
		}

		public bool IsFaulted { get; }

		/// <summary>
		/// Callers must check CanExchange, which is always false here, before calling this.
		/// </summary>
		public decimal Exchange(decimal value)
		{
			throw new InvalidOperationException();
		}

		public IPromise<GetRelatedSymbolsPromiseResult> GetRelatedSymbols()
		{
			return _getRelatedSymbolsPromise;
		}

		public string GetTroubleshootingState()
		{
			return string.Empty;
		}

		public IEvent<IDeferExchangerChangedListener> ChangedEvent { get; } = new VoidEvent<IDeferExchangerChangedListener>();
		public decimal? ExchangeRate { get { return null; } }

		public void Dispose()
		{
		}
	}
}
