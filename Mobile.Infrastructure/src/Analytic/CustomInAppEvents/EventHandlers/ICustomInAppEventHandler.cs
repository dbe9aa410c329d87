namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
    /// <summary>
    /// Turns one kind of the app's events into a custom in-app analytics event; each handler
    /// subscribes when it is built, so building them all starts them.
    /// </summary>
    public interface ICustomInAppEventHandler
    {
    }
}
