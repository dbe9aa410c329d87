using System;

namespace Common.Domain.Performance
{
    /// <summary>
    /// Flags values combine, so LogStart | LogEnd (3) logs both ends and None (0) logs neither.
    /// </summary>
    [Flags]
    public enum SystemTraceLoggingMode
    {
        /// <summary>
        /// Zero is the empty set, so test flags with HasFlag or a mask rather than by equality.
        /// </summary>
        None = 0,
        LogStart = 1,
        LogEnd = 2,
        /// <summary>A method's section: its start and its end are logged.</summary>
        Method = LogStart | LogEnd
    }
}
