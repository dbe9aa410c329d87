using Mobile.Infrastructure.Pushes.Token;

namespace Mobile.Droid.miriNex.Infrastructure.Pushes
{
    /// <summary>
    /// The device tokens of the platform's push service (Firebase messaging); no member is called by the app yet.
    /// </summary>
    public class PushTokenLibrary : IPushTokenLibrary
    {
    }
}
