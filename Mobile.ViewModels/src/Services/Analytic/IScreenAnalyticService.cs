namespace Mobile.ViewModels.Services.Analytic
{
    /// <summary>
    /// Sends the app's analytic events (screens and named events) to the analytics backends.
    /// </summary>
    public interface IScreenAnalyticService
    {
        void TrackEvent(string eventName, string category);
    }
}
