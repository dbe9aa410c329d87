namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    /// <summary>
    /// Keeps the app's current language in the shared preferences, for the next start to read
    /// before the main services are up. Resolving it starts it.
    /// </summary>
    public interface ISaveCurrentCultureToDroidSharedPreferencesMonitor
    {
    }
}
