/*
 * Keeps the language code in shared preferences in step with the app's current culture. The
 * constructor subscribes to culture-change events and then writes once at once; every later change
 * rewrites the same key in the same private preferences file. The cached culture service reads
 * that file at the next start. Nothing is written while the culture service reports that no value
 * has been set.
 */
using Android.Content;
using Common.Domain.Localization;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.miriNex.Infrastructure.Persistence;

namespace Mobile.Droid.miriNex.Services.Culture
{
    /// <summary>
    /// Writes the app's culture to the shared preferences now and whenever it changes, where
    /// <see cref="DroidCachedCultureUIThreadService"/> reads it at the next start.
    /// </summary>
    public class SaveCurrentCultureToDroidSharedPreferencesMonitor : ISaveCurrentCultureToDroidSharedPreferencesMonitor, ICurrentCultureChangedListener
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IDroidSharedPreferencesProvider _sharedPreferencesProvider;

        public SaveCurrentCultureToDroidSharedPreferencesMonitor(ICurrentCultureService currentCultureService, IDroidSharedPreferencesProvider sharedPreferencesProvider)
        {
            _currentCultureService = currentCultureService;
            _sharedPreferencesProvider = sharedPreferencesProvider;
            // Subscribing before the first write means no change that happens after construction
            // can slip past unsaved.
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this);
            // The immediate write covers a culture that was set before this monitor existed, which
            // no change event would ever report.
            OnCurrentCultureChanged();
        }

        public void OnCurrentCultureChanged()
        {
            // Until a culture is actually set, whatever was saved at an earlier run stays
            // untouched.
            if (!_currentCultureService.WasValueSet)
                return;

            using (var preferences = _sharedPreferencesProvider.GetSharedPreferences(CultureSharedPreferencesKeys.PreferencesName, FileCreationMode.Private))
            {
                // Apply updates the in-memory preferences at once and writes to disk in the
                // background, so this call does not block the caller.
                preferences.Edit().PutString(CultureSharedPreferencesKeys.LanguageCode, _currentCultureService.GetCurrentCultureName()).Apply();
            }
        }
    }
}
