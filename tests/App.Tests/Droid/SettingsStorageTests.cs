/*
 * Checks the settings storage built on shared preferences from a provider. Values written by one
 * storage are read back by another over the same preferences, and later writes win. Missing keys
 * read as defaults, and with no preferences writes are dropped and reads give null.
 */
using System;
using Android.App;
using Android.Content;
using Mobile.Droid.miriNex.Infrastructure.Persistence;
using Xunit;

namespace App.Tests.Droid
{
    /// <summary>011's platform settings storage over the app's default shared preferences.</summary>
    public class SettingsStorageTests
    {
        /// <summary>
        /// Hands out the application's shared preferences by name and mode, so all storages built
        /// on it share the same data.
        /// </summary>
        private sealed class ApplicationPreferences : IDroidSharedPreferencesProvider
        {
            private static readonly Context Context = new Application();
            public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => Context.GetSharedPreferences(name, mode);
        }

        private sealed class NoPreferences : IDroidSharedPreferencesProvider
        {
            /// <summary>
            /// Always returns null, to exercise the storage without any preferences.
            /// </summary>
            public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => null;
        }

        [Fact]
        public void Values_written_are_read_back_by_another_storage_and_overwritten_by_later_writes()
        {
            // A fresh key for each run, since preferences persist and values from earlier runs
            // would otherwise be read.
            var key = Guid.NewGuid().ToString();
            var writer = new DroidPlatformSpecificSettingsStorage(new ApplicationPreferences());
            writer.SetString(key + "s", "first");
            writer.SetString(key + "s", "second");
            writer.SetBoolean(key + "b", true);
            // long.MaxValue checks that the full 64-bit value survives the round trip.
            writer.SetLong(key + "l", long.MaxValue);

            // A new storage reads what the writer stored, so the values live in the preferences,
            // not in the storage instance.
            var reader = new DroidPlatformSpecificSettingsStorage(new ApplicationPreferences());
            Assert.Equal("second", reader.GetString(key + "s"));
            Assert.True(reader.GetBoolean(key + "b"));
            Assert.Equal(long.MaxValue, reader.GetLong(key + "l"));
        }

        [Fact]
        public void Missing_keys_read_as_null_false_and_zero_and_no_preferences_read_as_null()
        {
            var storage = new DroidPlatformSpecificSettingsStorage(new ApplicationPreferences());
            var key = Guid.NewGuid().ToString();
            Assert.Null(storage.GetString(key));
            Assert.False(storage.GetBoolean(key));
            Assert.Equal(0L, storage.GetLong(key));

            var none = new DroidPlatformSpecificSettingsStorage(new NoPreferences());
            none.SetString(key, "lost");
            none.SetBoolean(key, true);
            Assert.Null(none.GetString(key));
            // Without preferences even booleans and longs read as null, whereas a missing key with
            // preferences gives false and 0.
            Assert.Null(none.GetBoolean(key));
            Assert.Null(none.GetLong(key));
        }
    }
}
