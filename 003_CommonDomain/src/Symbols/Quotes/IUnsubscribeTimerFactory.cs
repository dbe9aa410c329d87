/*
 * Creates an unsubscribe timer for the given item, which its Tick carries.
 */
namespace Common.Domain.Symbols.Quotes {
	public interface IUnsubscribeTimerFactory {
		IUnsubscribeTimer<T> Create<T>(T symbol);
	}
}
