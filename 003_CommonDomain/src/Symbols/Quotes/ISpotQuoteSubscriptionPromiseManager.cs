/*
 * Creates promises for sets of symbol ids and resolves them by success or cancellation for given
 * ids, while Clear resets them all.
 */
using System.Collections.Generic;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Quotes {
	public interface ISpotQuoteSubscriptionPromiseManager {
		void Clear();
		void RaiseSucceeded(IEnumerable<long> symbolIds);
		void Cancel(IEnumerable<long> symbolIds);
		IPromise<PromiseResult> Create(IEnumerable<long> symbolIds);   
	}
}
