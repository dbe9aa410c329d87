/*
 * Sends screen views and events to Google Analytics through one tracker per instance, created on
 * first use with the build's tracking id.
 */
using Android.App;
using Android.Gms.Analytics;
using Common.Domain.Application.Configuration;
using Mobile.Infrastructure.Analytic;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic
{
    public class DroidGoogleAnalyticService : IGoogleAnalyticService
    {
        private readonly IBuildConfiguration _buildConfiguration;

        private Tracker _gaTracker;

        public DroidGoogleAnalyticService(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        public void TrackScreen(string screenName)
        {
            var tracker = EnsureInitialized();
            tracker.SetScreenName(screenName);
            // The screen view hit takes the screen name just set on the tracker.
            tracker.Send(new global::Android.Gms.Analytics.HitBuilders.ScreenViewBuilder().Build());
        }

        public void TrackEvent(string eventAction, string eventCategory, string eventLabel)
        {
            var tracker = EnsureInitialized();
            var builder = new global::Android.Gms.Analytics.HitBuilders.EventBuilder();
            builder.SetAction(eventAction);
            builder.SetCategory(eventCategory);
            builder.SetLabel(eventLabel);
            tracker.Send(builder.Build());
        }

        /// <summary>
        /// The first call configures GoogleAnalytics and creates the tracker, and later calls
        /// return the stored tracker.
        /// </summary>
        private Tracker EnsureInitialized()
        {
            if (_gaTracker != null) return _gaTracker;
            
            var analytics = GoogleAnalytics.GetInstance(Application.Context.ApplicationContext);
            // Queued hits are dispatched every 5 seconds.
            analytics.SetLocalDispatchPeriod(5);

            _gaTracker = analytics.NewTracker(_buildConfiguration.GATrackId);
            return _gaTracker;
        }
    }
}
