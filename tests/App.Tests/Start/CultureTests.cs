/*
 * Applies a culture through the current culture service and lets a monitor save it into Android
 * shared preferences. It then reads the culture back through the cached culture service, as the
 * next app start would. The culture is process-wide, so the current and default thread cultures
 * are saved first and restored in the finally block. The collection keeps the test away from other
 * tests that touch process-wide state.
 */
using System.Globalization;
using Android.App;
using Android.Content;
using Common.Domain.Localization;
using Mobile.Droid.miriNex.Infrastructure.Persistence;
using Mobile.Droid.miriNex.Services.Culture;
using Xunit;

namespace App.Tests.Start
{
    /// <summary>The app's culture: applied to the process, saved by the monitor, read back at the next start.</summary>
    [Collection("Process-wide state")]
    public class CultureTests
    {
        /// <summary>
        /// The monitor and the reader get the same application context, so both use one preferences
        /// store.
        /// </summary>
        private sealed class ApplicationPreferences : IDroidSharedPreferencesProvider
        {
            private static readonly Context Context = new Application();
            public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => Context.GetSharedPreferences(name, mode);
        }

        [Fact]
        public void A_culture_the_user_applies_is_used_at_once_and_saved_for_the_next_start()
        {
            var (culture, uiCulture) = (CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture);
            var (defaultCulture, defaultUICulture) = (CultureInfo.DefaultThreadCurrentCulture, CultureInfo.DefaultThreadCurrentUICulture);
            try
            {
                var preferences = new ApplicationPreferences();
                var service = new CurrentCultureService();
                var changedByUser = 0;
                // Counts user-driven changes only; the second, automatic apply of the same culture
                // must not add to it.
                service.CurrentCultureChangedByUser += () => changedByUser++;
                // Created before the first apply so that apply gets saved; the instance is not
                // kept in a variable.
                _ = new SaveCurrentCultureToDroidSharedPreferencesMonitor(service, preferences);

                service.ApplyCulture("ar-EG", CultureChangeType.ByUser);
                service.ApplyCulture("ar-EG", CultureChangeType.Automatically);

                Assert.Equal("ar-EG", CultureInfo.CurrentUICulture.Name);
                Assert.Equal(1, changedByUser);
                // A fresh reader over the same preferences stands for the next start.
                var nextStart = new DroidCachedCultureUIThreadService(preferences);
                Assert.Equal("ar-EG", nextStart.LanguageCode);
                // Arabic is written right to left, so the saved culture turns on the mirrored
                // layout.
                Assert.True(nextStart.IsRightToLeftLayout);
            }
            finally
            {
                (CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture) = (culture, uiCulture);
                (CultureInfo.DefaultThreadCurrentCulture, CultureInfo.DefaultThreadCurrentUICulture) = (defaultCulture, defaultUICulture);
            }
        }
    }
}
