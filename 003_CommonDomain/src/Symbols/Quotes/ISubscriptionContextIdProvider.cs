/*
 * Supplies a current context id and an invalid marker id, and advances the context id.
 */
namespace Common.Domain.Symbols.Quotes {
	public interface ISubscriptionContextIdProvider {
		int GetContextId();
		int GetInvalidContextId();
		void Increase();
	}
}
