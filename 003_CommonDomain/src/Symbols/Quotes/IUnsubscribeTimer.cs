/*
 * Timer whose Tick carries the item it was made for, and which can be stopped.
 */
using System;

namespace Common.Domain.Symbols.Quotes {
	public interface IUnsubscribeTimer<out T> {
		event Action<T> Tick;
		void Stop();
	}
}
