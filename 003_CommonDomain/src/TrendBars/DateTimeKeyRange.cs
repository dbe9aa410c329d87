/*
 * Immutable pair of DateTimeKey bounds, shown as From-To in the debugger; the constructor does not
 * check their order.
 */
using System.Diagnostics;

namespace Common.Domain.TrendBars;

[DebuggerDisplay("{From}-{To}")]
public readonly struct DateTimeKeyRange
{
    public DateTimeKey From { get; }
    public DateTimeKey To { get; }

    public DateTimeKeyRange(DateTimeKey from, DateTimeKey to)
    {
        From = from;
        To = to;
    }
}
