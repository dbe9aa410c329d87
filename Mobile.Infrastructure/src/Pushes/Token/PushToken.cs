using System;

namespace Mobile.Infrastructure.Pushes.Token
{
    /// <summary>
    /// The push service's library of device tokens (no member is called by the app yet).
    /// </summary>
    public interface IPushTokenLibrary
    {
    }

    /// <summary>
    /// Where the app takes the device's push token from (no member is called by the app yet).
    /// </summary>
    public interface IPushTokenSource
    {
    }

    public class PushTokenSource : IPushTokenSource
    {
    }

    /// <summary>
    /// Tells its listeners that the push service has issued a new device token.
    /// </summary>
    public class PushTokenRefreshEventSource
    {
        public event Action TokenRefreshed;

        public void OnTokenRefresh() => TokenRefreshed?.Invoke();
    }
}
