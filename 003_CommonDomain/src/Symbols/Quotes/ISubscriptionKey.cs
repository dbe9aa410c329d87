/*
 * Key of a subscription, able to render itself as text for logging.
 */
namespace Common.Domain.Symbols.Quotes {
	public interface ISubscriptionKey {
		string GetStringRepresentationForLogger();
	}
}
