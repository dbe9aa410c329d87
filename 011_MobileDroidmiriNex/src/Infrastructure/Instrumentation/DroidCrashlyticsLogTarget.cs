/*
 * Writes each rendered log message into the Crashlytics custom log. A failure while logging is
 * swallowed, unless test tools are enabled, in which case it is wrapped and rethrown.
 */
using System;
using Android.Util;
using Core.Framework.Extension.Exceptions;
using Firebase.Crashlytics;
using Common.Domain.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation;

public class DroidCrashlyticsLogTarget : ILogEventsTarget
{
    private readonly bool _areTestToolsEnabled;

    /// <summary>
    /// The Crashlytics instance is fetched on the first logged event, not at construction.
    /// </summary>
    private readonly Lazy<FirebaseCrashlytics> _crashlyticsLazy = new(() => FirebaseCrashlytics.Instance);

    public DroidCrashlyticsLogTarget(bool areTestToolsEnabled)
    {
        _areTestToolsEnabled = areTestToolsEnabled;
    }

    private FirebaseCrashlytics Crashlytics => _crashlyticsLazy.Value;

    #region ILogTarget Members

    public void OnLogEvent(RenderedLogEvent newLogEvent)
    {
        try
        {
            Crashlytics.Log(newLogEvent.FormattedMessage);
        }
        catch (Exception e)
        {
            if (_areTestToolsEnabled) throw new FailOnlyIfTestToolsEnabledException(e);
        }
    }

    #endregion
}
