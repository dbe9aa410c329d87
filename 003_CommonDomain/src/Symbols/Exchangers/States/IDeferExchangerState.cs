/*
 * One state of a deferred exchanger. Each transition method (set exchanger, dispose, disconnect,
 * fail, request) returns the state to switch to, while Activate and Deactivate mark entering and
 * leaving it.
 */
namespace Common.Domain.Symbols.Exchangers.States {
	public interface IDeferExchangerState {
		bool CanExchange { get; }
		decimal? ExchangeRate { get; }
		bool IsFaulted { get; }
		decimal Exchange(decimal value);
		void Activate();
		void Deactivate();
		IDeferExchangerState SetExchanger(IAssetExchanger assetExchanger);
		IDeferExchangerState HandleDispose();
		IDeferExchangerState Disconnect();
		IDeferExchangerState Fail();
		IDeferExchangerState RequestExchanger();
	}
}
