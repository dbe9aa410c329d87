using Core.Container.Attributes;

namespace Mobile.Infrastructure.Tutorial.Daemons.Analytic
{
    /// <summary>
    /// The tutorial's analytics, started with the tutorial (resolved when the build shows it).
    /// </summary>
    public interface ITutorialAnalyticDaemon
    {
    }

    [Export(typeof(ITutorialAnalyticDaemon), InstanceKind.Singleton)]
    public class TutorialAnalyticDaemon : ITutorialAnalyticDaemon
    {
    }
}
