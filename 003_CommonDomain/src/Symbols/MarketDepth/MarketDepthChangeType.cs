/*
 * Tells whether a depth change updated levels or cleared them.
 */
namespace Common.Domain.Symbols.MarketDepth {
	public enum MarketDepthChangeType { Updated, Cleared }
}
