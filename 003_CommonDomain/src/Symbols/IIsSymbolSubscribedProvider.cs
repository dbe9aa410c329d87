/*
 * Tells whether a symbol id is subscribed and announces subscribed ids in batches.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Symbols {
	public interface IIsSymbolSubscribedProvider {
		bool IsSubscribed(long symbolId);
		event Action<IEnumerable<long>> Subscribed;
	}
}
