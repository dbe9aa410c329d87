/*
 * Supplies how long to wait before unsubscribing.
 */
using System;

namespace Common.Domain.Symbols.Quotes {
	public interface IUnsubscriptionDelayService {
		TimeSpan Delay { get; }
	}
}
