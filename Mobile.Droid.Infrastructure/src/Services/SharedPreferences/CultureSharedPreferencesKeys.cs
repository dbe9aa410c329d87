namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    /// <summary>
    /// Where the app language is kept between runs: written by the save monitor, read by the cached culture service.
    /// </summary>
    public static class CultureSharedPreferencesKeys
    {
        public const string PreferencesName = "Culture";

        public const string LanguageCode = "LanguageCode";
    }
}
