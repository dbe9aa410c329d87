/*
 * Describes a named symbol holiday as a time-zoned interval with a recurring flag.
 */
using Common.Domain.Time;

namespace Common.Domain.Symbols.TradingSessions
{
	public interface ISymbolHoliday : IDateTimeWithTimeZoneInterval
	{
		string Name { get; }

		bool IsRecurring { get; }
	}
}
