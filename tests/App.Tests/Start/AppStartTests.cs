using System;
using Android.Host;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.CId;
using Mobile.Droid.miriNex.Views.Main;
using Xunit;

namespace App.Tests.Start
{
    // The app's own start, as the README's start command runs it: the host creates the [Application] (DroidApplication),
    // calls OnCreate (root container, root and main bootstrappers, first navigation), starts the launcher (MainActivity)
    // and runs the main looper until the screen settles. The start sets process-wide state, so it runs once per process.
    [Collection("Binding IoC")]
    public class AppStartTests
    {
        [Fact]
        public void The_app_starts_through_its_application_and_launcher_and_shows_the_sign_in_screen()
        {
            var process = AndroidProcess.Start(typeof(DroidApplication).Assembly);

            Assert.True(process.RunUntilSettled(TimeSpan.FromSeconds(60)), process.DumpScreen());
            Assert.IsType<DroidApplication>(process.Application);
            var activity = Assert.IsType<MainActivity>(process.Activity);
            Assert.Contains(activity.SupportFragmentManager.Fragments, f => f is CIdLoginView);
            Assert.Contains("Button #LoginButton", process.DumpScreen());
        }
    }
}
