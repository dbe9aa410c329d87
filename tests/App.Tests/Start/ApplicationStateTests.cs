/*
 * Covers two parts of app start on Android: the foreground state, derived from activity start and
 * stop events, and the cached app language read from shared preferences. A lifecycle source driven
 * by hand raises the activity events. The application lifecycle source built on it feeds a
 * UI-thread state, which changes at once, and a main-thread state, which changes through the
 * main-thread dispatcher. The language test writes the preferences store directly, builds the
 * cached culture service over it, and clears the store again afterwards.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Core.Framework.Extension.Implementation.Threading;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.Droid.miriNex.Infrastructure.Persistence;
using Mobile.Droid.miriNex.Services.Culture;
using Mobile.Infrastructure.Application.States;
using Xunit;

namespace App.Tests.Start
{
    // Its main thread dispatcher sets the process-wide main thread id, so it runs apart from the start test.
    [Collection("Binding IoC")]
    public class ApplicationStateTests
    {
        /// <summary>
        /// Only Start and Stop raise events here; the created, destroyed, resumed and paused events
        /// are never raised.
        /// </summary>
        private sealed class ActivitiesLifecycle : IActivitiesLifecycleUIThreadEventsSource
        {
            public event Action<Activity> ActivityCreated;
            public event Action<Activity> ActivityDestroyed;
            public event Action<Activity> ActivityResumed;
            public event Action<Activity> ActivityPaused;
            public event Action<Activity> ActivityStarted;
            public event Action<Activity> ActivityStopped;
            public void Start(Activity activity) => ActivityStarted?.Invoke(activity);
            public void Stop(Activity activity) => ActivityStopped?.Invoke(activity);
        }

        [Fact]
        public async Task Foreground_lasts_from_the_first_started_activity_until_the_last_one_stops_on_both_threads()
        {
            var activities = new ActivitiesLifecycle();
            using var mainThread = new MainThreadDispatcher();
            var lifecycle = new ActivitiesLifecycleBasedApplicationLifecycleEventsSource(activities, mainThread);
            var uiThreadState = new ForegroundUIThreadApplicationState(lifecycle);
            var mainThreadState = new ForegroundApplicationState(lifecycle);
            var deactivations = 0;
            uiThreadState.Deactivated += () => deactivations++;
            Activity first = new Activity(), second = new Activity();

            activities.Start(first);
            Assert.True(uiThreadState.IsActive);
            // The main-thread state changes on its dispatcher, so the test awaits Activation, with
            // a five-second limit, instead of reading IsActive at once.
            await mainThreadState.Activation.WaitAsync(TimeSpan.FromSeconds(5));

            // Switching activities: the next one starts before the previous one stops.
            activities.Start(second);
            activities.Stop(first);
            // The second activity is still started, so the UI-thread state stays active and
            // Deactivated has not fired.
            Assert.True(uiThreadState.IsActive);
            Assert.Equal(0, deactivations);

            activities.Stop(second);
            Assert.False(uiThreadState.IsActive);
            // An empty background-priority task on the main thread lets the queued deactivation
            // run before the main-thread state is read.
            await mainThread.ExecuteAsync(() => { }, Core.Framework.Extension.Threading.DispatcherPriority.Background, CancellationToken.None);
            Assert.False(mainThreadState.IsActive);
        }

        /// <summary>
        /// Opens shared preferences through a new Application context, so the test and the culture
        /// service work on the same named store.
        /// </summary>
        private sealed class Preferences : IDroidSharedPreferencesProvider
        {
            private readonly Context _context = new Application();
            public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => _context.GetSharedPreferences(name, mode);
        }

        [Fact]
        public void The_saved_app_language_gives_the_layout_direction_before_the_main_services_start()
        {
            var preferences = new Preferences();
            var store = preferences.GetSharedPreferences(CultureSharedPreferencesKeys.PreferencesName, FileCreationMode.Private);
            try
            {
                // The app's start (another test of this process) saves the language it applied.
                store.Edit().Clear().Commit();
                // With the store cleared there is no saved language code, so HasValue is false.
                Assert.False(new DroidCachedCultureUIThreadService(preferences).HasValue);

                // The service reads the stored code when it is constructed, so a new instance is
                // built after this write.
                store.Edit().PutString(CultureSharedPreferencesKeys.LanguageCode, "ar").Commit();
                var cached = new DroidCachedCultureUIThreadService(preferences);

                Assert.Equal("ar", cached.LanguageCode);
                // ar gives a right-to-left layout.
                Assert.True(cached.IsRightToLeftLayout);
                // The phone's culture counts as different only when the installed UI culture's
                // two-letter language is not ar.
                Assert.Equal(System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName != "ar", cached.IsPhoneCultureDiffersFromAppCulture);
            }
            finally
            {
                // Clearing the store again leaves no saved language behind for other tests in the
                // process.
                store.Edit().Clear().Commit();
            }
        }
    }
}
