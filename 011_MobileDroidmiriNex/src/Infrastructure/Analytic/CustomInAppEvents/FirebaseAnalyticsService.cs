/*
 * Logs a named event with string parameters to Firebase Analytics, writing the name and parameters
 * to the app log first.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Android.App;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Firebase.Analytics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Infrastructure.Analytic.CustomInAppEvents;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.CustomInAppEvents
{
    public class FirebaseAnalyticsService : IFirebaseAnalyticsService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("FirebaseAnalyticsService");
        private readonly FirebaseAnalytics _analytics;

        public FirebaseAnalyticsService()
        {
            _analytics = FirebaseAnalytics.GetInstance(Application.Context);
        }

        public void LogEvent(string eventName, Dictionary<string, string> data)
        {
            // Joining the dictionary prints each pair as "[key, value]", for example "[a, 1];[b,
            // 2]".
            var dataInfo = string.Join(";", data);
            _logger.Info($"Event: {eventName} Parameters: {dataInfo}");

            // A name with characters other than letters, digits and underscore is only reported,
            // and the event is still sent.
            if (!Regex.IsMatch(eventName, "^[a-zA-Z0-9_]+$"))
            {
                _logger.DevError("Event name for firebase contains invalid characters");
            }

            _analytics.LogEvent(eventName, data.ToBundle());
        }
    }
}
