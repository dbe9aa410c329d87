/*
 * Callback for IAssetExchanger.CanExchangeChangedEvent; it carries no arguments, so re-read
 * CanExchange.
 */
namespace Common.Domain.Symbols.Exchangers {
	public interface ICanExchangeChangedListener {
		void OnCanExchangeChanged();
	}
}
