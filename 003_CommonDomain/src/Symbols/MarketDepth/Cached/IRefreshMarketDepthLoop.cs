using System;

namespace Common.Domain.Symbols.MarketDepth.Cached {
	/// <summary>
	/// Refresh MarketDepth for all symbols one by one.
	/// When a single MarketDepth refresh process ends, it will move to refresh the next symbol.
	/// MarketDepth refresh process may take significant amount of time.
	/// We need this class because on the client-side we need to cache MarketDepth events.
	/// The server has a limit for MarketDepth events per symbol that will be sent.
	/// If we receive too much events for the same symbol, we may lose important events.<br/>
	/// 
	/// Algorithm details below.<br/>
	/// Assume we have next symbols: ABC, BCD, CDE, DEF.<br/>
	/// On the start we try to refresh the first symbol (ABC) MarketDepth.<br/>
	/// When the refresh process ends, we select the next symbol (BCD) and try to refresh the MarketDepth for this symbol.<br/>
	/// When the BCD symbol is refreshed, we select the next symbol (CDE) and repeat the procedures.<br/>
	/// After the refresh process for the DEF symbol ends, we select the first symbol (ABC) and repeat the process again.<br/>
	/// </summary>
	public interface IRefreshMarketDepthLoop : IDisposable {
		/// <summary>
		/// Symbols are refreshed one at a time in a cycle; after the last one the loop returns to
		/// the first.
		/// </summary>
		void AddSymbol(ISymbol symbolModel);
		void RemoveSymbol(ISymbol symbolModel);
		void Clear();
		/// <summary>
		/// Raised with the symbol whose market depth should be refreshed next.
		/// </summary>
		event Action<ISymbol> RefreshSymbolModel;
		/// <summary>
		/// Call when the current refresh ends so the next symbol in the cycle is selected.
		/// </summary>
		void TryMoveNext();
	}
}
