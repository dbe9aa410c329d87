using Core.Container;
using Core.Container.Attributes;
using Mobile.Infrastructure.Analytic;

namespace Mobile.ViewModels.Services.Analytic
{
    /// <summary>
    /// The app's named events go to the analytics backend that takes an event with its category.
    /// </summary>
    [Export(typeof(IScreenAnalyticService), InstanceKind.Singleton)]
    public class ScreenAnalyticService : IScreenAnalyticService
    {
        private readonly IGoogleAnalyticService _googleAnalyticService;

        public ScreenAnalyticService(IGoogleAnalyticService googleAnalyticService)
        {
            _googleAnalyticService = googleAnalyticService;
        }

        public void TrackEvent(string eventName, string category) => _googleAnalyticService.TrackEvent(eventName, category, null);
    }
}
