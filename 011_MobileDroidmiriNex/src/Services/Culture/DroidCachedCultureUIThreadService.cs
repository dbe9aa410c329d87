/*
 * Reads the language code saved in private shared preferences once, in the constructor. It then
 * works out whether that language lays out right to left and whether it differs from the device's
 * installed UI language. Every value is fixed after construction; when nothing was saved,
 * LanguageCode stays null and both flags stay false.
 */
using System.Globalization;
using Android.Content;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.miriNex.Infrastructure.Persistence;

namespace Mobile.Droid.miriNex.Services.Culture
{
    /// <summary>
    /// Reads the app language saved at the last run once, when the root services start.
    /// </summary>
    public class DroidCachedCultureUIThreadService : IDroidCachedCultureUIThreadService
    {
        public DroidCachedCultureUIThreadService(IDroidSharedPreferencesProvider droidSharedPreferencesProvider)
        {
            // The preferences object is disposed right after the single read. A null result from
            // the provider leaves LanguageCode null through the ?. operator.
            using (var preferences = droidSharedPreferencesProvider.GetSharedPreferences(CultureSharedPreferencesKeys.PreferencesName, FileCreationMode.Private))
            {
                LanguageCode = preferences?.GetString(CultureSharedPreferencesKeys.LanguageCode, null);
            }

            // With no saved code the culture checks are skipped, so both flags keep their default
            // of false.
            if (!HasValue)
            {
                return;
            }

            // A saved code that .NET does not recognise makes this constructor throw, and
            // construction of the service fails with it.
            var appCulture = new CultureInfo(LanguageCode);
            IsRightToLeftLayout = appCulture.TextInfo.IsRightToLeft;
            // Only the two-letter language names are compared, so regions are ignored: an app
            // culture of en-GB on an en-US device gives false, while ar on an en-US device gives
            // true.
            IsPhoneCultureDiffersFromAppCulture = appCulture.TwoLetterISOLanguageName != CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
        }

        public bool HasValue => LanguageCode != null;

        public string LanguageCode { get; }

        public bool IsRightToLeftLayout { get; }

        public bool IsPhoneCultureDiffersFromAppCulture { get; }
    }
}
