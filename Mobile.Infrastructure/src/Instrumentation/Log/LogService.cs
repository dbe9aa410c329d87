/*
 * Filters log events by a minimum level, renders each passing event to text once, and hands the
 * same rendered event to every target in the order the targets were added. Loggers from
 * GetLoggerWithName are thin wrappers that stamp their name and level and forward to the service,
 * so they all share its targets and level. One lock guards both adding targets and delivering
 * events. Events therefore reach targets one at a time, and a target added mid-stream sees only
 * later events.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Instrumentation;
using Common.Domain.Instrumentation.Log;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    /// <summary>
    /// Makes the app's loggers (as LoggerFactory's creation strategy): each event from the minimum
    /// level up is rendered once ("time [LEVEL] logger: message", the exception on the next lines)
    /// and handed to every target, in order, one event at a time.
    /// </summary>
    public class LogService : ILoggerCreationStrategy
    {
        private readonly object _sync = new object();
        private readonly List<ILogEventsTarget> _targets = new List<ILogEventsTarget>();
        private readonly LogLevelEnum _minLogLevel;

        public LogService(LogLevelEnum minLogLevel)
        {
            _minLogLevel = minLogLevel;
        }

        public void AddTarget(ILogEventsTarget target)
        {
            lock (_sync)
            {
                _targets.Add(target);
            }
        }

        /// <summary>
        /// Returns a new logger object on each call; loggers with the same name behave alike, since
        /// all state lives in the service.
        /// </summary>
        public ILogger GetLoggerWithName(string name) => new Logger(this, name);

        private void Write(LogEvent logEvent)
        {
            // Compares enum values, so the order of LogLevelEnum's members decides which levels
            // pass; a dropped event is never rendered.
            if (logEvent.Level < _minLogLevel)
            {
                return;
            }

            // Uses the local time of rendering, not of the event; the level is upper-cased and
            // followed by the logger name and the message.
            var text = $"{DateTime.Now:HH:mm:ss.fff} [{logEvent.Level.ToString().ToUpperInvariant()}] {logEvent.LoggerName}: {logEvent.Message}";
            var rendered = new RenderedLogEvent(logEvent, logEvent.Exception == null ? text : text + Environment.NewLine + logEvent.Exception);
            lock (_sync)
            {
                foreach (var target in _targets)
                {
                    // No handler surrounds this call: a target that throws stops delivery to later
                    // targets, and the exception reaches the code that logged.
                    target.OnLogEvent(rendered);
                }
            }
        }

        private sealed class Logger : ILogger
        {
            private readonly LogService _logService;
            private readonly string _name;

            public Logger(LogService logService, string name)
            {
                _logService = logService;
                _name = name;
            }

            public void Trace(string format, params object[] args) => Write(LogLevelEnum.Trace, Format(format, args));
            public void Info(string message) => Write(LogLevelEnum.Info, message);
            public void Info(string format, params object[] args) => Write(LogLevelEnum.Info, Format(format, args));
            public void InfoException(Exception exception, string message) => Write(LogLevelEnum.Info, message, exception);
            public void Warn(string message) => Write(LogLevelEnum.Warn, message);
            public void Warn(Exception exception) => Write(LogLevelEnum.Warn, exception.Message, exception);
            public void Warn(Exception exception, string message) => Write(LogLevelEnum.Warn, message, exception);
            public void Error(string message) => Write(LogLevelEnum.Error, message);
            public void Error(Exception exception) => Write(LogLevelEnum.Error, exception.Message, exception);
            public void Error(Exception exception, string message) => Write(LogLevelEnum.Error, message, exception);
            /// <summary>
            /// Written at Error level, so it is indistinguishable from Error in the output.
            /// </summary>
            public void DevError(string message) => Write(LogLevelEnum.Error, message);

            private void Write(LogLevelEnum level, string message, Exception exception = null) =>
                _logService.Write(new LogEvent(_name, level, message, exception));

            /// <summary>
            /// Without arguments the text is used as is, so a plain "{0}" stays literal. With
            /// arguments, placeholders that don't match them make string.Format throw.
            /// </summary>
            private static string Format(string format, object[] args) => args == null || args.Length == 0 ? format : string.Format(format, args);
        }
    }
}
