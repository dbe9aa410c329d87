/*
 * Subscribes to quote timestamps for one symbol id, returning the subscription handle.
 */
namespace Common.Domain.Symbols.Quotes {
	public interface IQuoteTimeStampSubscriptionManager {
		ISubscription Subscribe(long symbolId);
	}
}
