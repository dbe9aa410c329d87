/*
 * Identity exchanger for an asset converted to itself: Exchange returns the value unchanged, it
 * can always exchange, and it depends on no symbols.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events;

namespace Common.Domain.Symbols.Exchangers
{
	/// <summary>
	///Ответственнен за бессмысленные операции типа USD/USD, EUR/EUR.
	/// </summary>
	public sealed class OneToOneAssetExchanger : IAssetExchanger
	{
		public decimal Exchange(decimal value)
		{
			return value;
		}

		public bool CanExchange
		{
			get { return true; }
		}

		public IEnumerable<ISymbol> RelatedSymbols
		{
			get { return Enumerable.Empty<ISymbol>(); }
		}

		/// <summary>
		/// The rate and availability are fixed, so both events are VoidEvent instances.
		/// </summary>
		public IEvent<IExchangeRateChangedListener> ExchangeRateChangedEvent { get; } = new VoidEvent<IExchangeRateChangedListener>();
		public IEvent<ICanExchangeChangedListener> CanExchangeChangedEvent { get; } = new VoidEvent<ICanExchangeChangedListener>();
	}
}
