namespace Mobile.Droid.Infrastructure.Warmup
{
    /// <summary>
    /// Started when the app is idle after the first navigation, to prepare what later screens use.
    /// The app has nothing registered to warm up yet.
    /// </summary>
    public class WarmUpServiceManager
    {
    }
}
