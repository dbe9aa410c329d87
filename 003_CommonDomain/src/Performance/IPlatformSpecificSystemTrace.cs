using System;

namespace Common.Domain.Performance
{
    /// <summary>
    /// Allows call system trace on a concrete platform
    /// </summary>
    public interface IPlatformSpecificSystemTrace
    {
        /// <summary>
        /// Identifies if system trace is allow
        /// </summary>
        bool IsAvailable { get; }

        /// <summary>
        /// Starts the specified section name.
        /// Returns IDisposable instance to stop the system tracing process.
        /// </summary>
        /// <param name="sectionName">Name of the section.</param>
        /// <returns>IDisposable instance to stop the system tracing process.</returns>
        IDisposable Start(string sectionName, SystemTraceLoggingMode loggingMode);
    }
}
