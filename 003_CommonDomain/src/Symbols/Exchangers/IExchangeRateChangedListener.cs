/*
 * Callback for IAssetExchanger.ExchangeRateChangedEvent, passing the exchanger whose rate changed.
 */
namespace Common.Domain.Symbols.Exchangers {
	public interface IExchangeRateChangedListener {
		void OnExchangeRateChanged(IAssetExchanger exchanger);
	}
}
