/*
 * Status of a symbol shown as an icon, numbered from 0, which is Unknown.
 */
namespace Common.Domain.Symbols {
	public enum SymbolStatusIcon {
		Unknown = 0,
		Open = 1,
		MarketBreak = 2,
		Closed = 3,
		PendingOrdersAvailable = 4,
		ClosingOnly = 5,
		LongOnly = 6
	}
}
