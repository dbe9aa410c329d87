using System;

namespace Common.Domain.Instrumentation.Log
{
    /// <summary>
    /// One logged message as it was written, before formatting.
    /// </summary>
    public class LogEvent
    {
        public LogEvent(string loggerName, LogLevelEnum level, string message, Exception exception)
        {
            LoggerName = loggerName;
            Level = level;
            Message = message;
            Exception = exception;
        }

        public string LoggerName { get; }

        public LogLevelEnum Level { get; }

        public string Message { get; }

        public Exception Exception { get; }
    }

    /// <summary>
    /// A log event together with its text as the targets write it.
    /// </summary>
    public class RenderedLogEvent
    {
        public RenderedLogEvent(LogEvent logEvent, string formattedMessage)
        {
            LogEvent = logEvent;
            FormattedMessage = formattedMessage;
        }

        public LogEvent LogEvent { get; }

        public string FormattedMessage { get; }
    }
}
