/*
 * Log severity levels, from Trace (0) up to Error (4).
 */
namespace Common.Domain.Instrumentation
{
    public enum LogLevelEnum
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error
    }
}
