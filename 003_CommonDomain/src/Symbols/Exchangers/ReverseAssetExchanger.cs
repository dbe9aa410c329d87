/*
 * Converts an amount by dividing it by the current ask price of one symbol. Availability depends
 * on whether that ask quote exists.
 */
using Common.Domain.Symbols.Quotes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Domain.Symbols.Exchangers
{
	public sealed class ReverseAssetExchanger : AssetExchangerBase
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ReverseAssetExchanger");
		private readonly IShiftedQuotesProvider _quotesProvider;
		private readonly ISymbol _symbol;
		/// <summary>
		/// Holds the most recent ask seen, which is used when the provider has no ask at exchange
		/// time.
		/// </summary>
		private Quote _lastAsk;

		public ReverseAssetExchanger(ISymbol symbol, IShiftedQuotesProvider quotesProvider) : base(symbol)
		{
			_symbol = symbol;
			_quotesProvider = quotesProvider;
		}

		protected override decimal ExchangeImpl(decimal value)
		{
			var ask = _quotesProvider.GetSpotQuote(_symbol, SpotPriceType.Ask);
			if (ask.HasValue)
			{
				_lastAsk = ask.Value;
			}
			else
			{
				_logger.Warn($"{_symbol.Name} has no Ask (IsAskReceived={_symbol.IsAskReceived}, CanExchange={CanExchange})");
			}
			// For example, with an ask of 1.25, a value of 100 becomes 80.
			return value/ _lastAsk.Value;
		}

		public override void OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
		{
			// RaiseCanExchangeChanged runs before the base handling, because a quote update can
			// change whether an ask exists.
			RaiseCanExchangeChanged();
			base.OnQuotesChanged(symbol, quoteChangedFlags);
		}

		protected override bool CalculateCanExchange()
		{
			return _quotesProvider.HasSpotQuote(_symbol, SpotPriceType.Ask);
		}
	}
}
