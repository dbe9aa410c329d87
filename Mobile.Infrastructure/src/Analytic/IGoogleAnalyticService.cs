namespace Mobile.Infrastructure.Analytic
{
    /// <summary>
    /// Screens and events sent to Google Analytics.
    /// </summary>
    public interface IGoogleAnalyticService
    {
        void TrackScreen(string screenName);

        void TrackEvent(string eventAction, string eventCategory, string eventLabel);
    }
}
