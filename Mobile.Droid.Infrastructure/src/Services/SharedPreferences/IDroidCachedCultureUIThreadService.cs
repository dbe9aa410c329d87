namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    /// <summary>
    /// The app language saved in the shared preferences at the last run, read once at start so that
    /// activities can take its locale and layout direction before the main services are up.
    /// </summary>
    public interface IDroidCachedCultureUIThreadService
    {
        /// <summary>
        /// False when no language was saved yet.
        /// </summary>
        bool HasValue { get; }

        string LanguageCode { get; }

        bool IsRightToLeftLayout { get; }

        bool IsPhoneCultureDiffersFromAppCulture { get; }
    }
}
