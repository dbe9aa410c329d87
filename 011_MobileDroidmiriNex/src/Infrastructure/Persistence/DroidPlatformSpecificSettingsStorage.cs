/*
 * Stores string, boolean and long values in shared preferences. The preferences object is fetched
 * from the provider on every call, passing null and 0, and is disposed when the call ends. Every
 * read and write takes the same instance-wide lock, so calls through one instance run one at a
 * time. The setters commit synchronously and do nothing when the preferences or the editor is
 * unavailable.
 */
using Android.Content;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.Droid.miriNex.Infrastructure.Persistence
{
    public class DroidPlatformSpecificSettingsStorage: IPlatformSpecificSettingsStorage
    {
        private readonly IDroidSharedPreferencesProvider _droidSharedPreferencesProvider;

        /// <summary>
        /// Serializes only calls made through this instance. Other code that opens the same
        /// preferences is not covered by this lock.
        /// </summary>
        private readonly object _lock = new object();

        public DroidPlatformSpecificSettingsStorage(IDroidSharedPreferencesProvider droidSharedPreferencesProvider)
        {
            _droidSharedPreferencesProvider = droidSharedPreferencesProvider;
        }

        public string GetString(string key)
        {
            lock (_lock)
            {
                using (var settings = _droidSharedPreferencesProvider.GetSharedPreferences(null, 0))
                {
                    // Returns null both when the key is absent and when no preferences object was
                    // obtained.
                    return settings?.GetString(key, null);
                }
            }
        }

        public void SetString(string key, string value)
        {
            lock (_lock)
            {
                using (var settings = _droidSharedPreferencesProvider.GetSharedPreferences(null, 0))
                {
                    var result = settings?.Edit()?.PutString(key, value);
                    if (result == null)
                    {
                        return;
                    }

                    // Commit writes before returning, unlike Apply. Its boolean success result is
                    // not examined.
                    result.Commit();
                }
            }
        }
        
        public bool? GetBoolean(string key)
        {
            lock (_lock)
            {
                using (var settings = _droidSharedPreferencesProvider.GetSharedPreferences(null, 0))
                {
                    // A missing key reads as false, so null means only that the preferences were
                    // unavailable. A caller cannot tell an unset key from a stored false.
                    return settings?.GetBoolean(key, false);
                }
            }
        }

        public void SetBoolean(string key, bool value)
        {
            lock (_lock)
            {
                using (var settings = _droidSharedPreferencesProvider.GetSharedPreferences(null, 0))
                {
                    var result = settings?.Edit()?.PutBoolean(key, value);
                    if (result == null)
                    {
                        return;
                    }

                    result.Commit();
                }
            }
        }
        
        public long? GetLong(string key)
        {
            lock (_lock)
            {
                using (var settings = _droidSharedPreferencesProvider.GetSharedPreferences(null, 0))
                {
                    // A missing key reads as 0. As with the boolean getter, null only signals that
                    // the preferences were unavailable.
                    return settings?.GetLong(key, 0L);
                }
            }
        }

        public void SetLong(string key, long value)
        {
            lock (_lock)
            {
                using (var settings = _droidSharedPreferencesProvider.GetSharedPreferences(null, 0))
                {
                    var result = settings?.Edit()?.PutLong(key, value);
                    if (result == null)
                    {
                        return;
                    }

                    result.Commit();
                }
            }
        }
    }
}
