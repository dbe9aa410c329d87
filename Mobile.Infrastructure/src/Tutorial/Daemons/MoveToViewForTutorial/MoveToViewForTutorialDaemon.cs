using Core.Container.Attributes;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    /// <summary>
    /// Brings the tutorial's step views on screen, started with the tutorial (resolved when the build shows it).
    /// </summary>
    public interface IMoveToViewForTutorialDaemon
    {
    }

    [Export(typeof(IMoveToViewForTutorialDaemon), InstanceKind.Singleton)]
    public class MoveToViewForTutorialDaemon : IMoveToViewForTutorialDaemon
    {
    }
}
