using Mobile.Infrastructure.Pushes.Messages;

namespace Mobile.Droid.miriNex.Infrastructure.Pushes
{
    /// <summary>
    /// The app's receiver of push messages; one instance, resolvable by its own type for the Firebase service.
    /// </summary>
    public class PushReceiver : IPushReceiver
    {
    }
}
