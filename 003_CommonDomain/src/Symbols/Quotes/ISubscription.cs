/*
 * Handle with a promise for subscription completion and a way to unsubscribe.
 */
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Quotes {
	public interface ISubscription {
		IPromise<PromiseResult> SubscribedEvent { get; }
		void Unsubscribe();
	}
}
