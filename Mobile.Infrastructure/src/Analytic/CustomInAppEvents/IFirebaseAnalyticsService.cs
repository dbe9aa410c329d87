using System.Collections.Generic;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents
{
    /// <summary>
    /// Custom in-app events sent to Firebase Analytics.
    /// </summary>
    public interface IFirebaseAnalyticsService
    {
        void LogEvent(string eventName, Dictionary<string, string> data);
    }
}
