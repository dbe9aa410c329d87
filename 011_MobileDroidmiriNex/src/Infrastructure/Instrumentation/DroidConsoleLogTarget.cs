/*
 * Forwards each rendered log event to the Android log at Info priority, tagged with the event's
 * logger name, and splits long formatted messages into chunks of at most 400 characters, writing
 * each chunk as its own entry.
 */
using Android.Util;
using Common.Domain.Instrumentation.Log;
using Mobile.Infrastructure.Instrumentation.Log;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation;

public class DroidConsoleLogTarget : IConsoleLogEventsTarget
{
    private const int AndroidMaxLogLineLength = 400;

    #region IConsoleLogTarget Members

    public void OnLogEvent(RenderedLogEvent newLogEvent)
    {
        var chunks = newLogEvent.FormattedMessage.ChunksUpto(AndroidMaxLogLineLength, '\n');

        foreach (var chunk in chunks) Log.WriteLine(LogPriority.Info, newLogEvent.LogEvent.LoggerName, chunk);
    }

    #endregion
}
