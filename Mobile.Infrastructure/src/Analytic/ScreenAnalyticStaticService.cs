using Core.Framework.Extension.Application;

namespace Mobile.Infrastructure.Analytic
{
    /// <summary>
    /// Lets views report the screen they show without holding services: the screen is sent on the
    /// main thread once the app's services are up.
    /// </summary>
    public static class ScreenAnalyticStaticService
    {
        public static void TrackScreen(string screenId)
        {
            Resolver.Instance.ExecuteInMainThreadWhenInitialized(() => Resolver.Instance.Resolve<IGoogleAnalyticService>().TrackScreen(screenId));
        }
    }
}
