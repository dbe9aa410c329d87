using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Host;
using Android.Views;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.CId;
using Mobile.Droid.miriNex.Views.Main;
using Xunit;

namespace App.Tests.Start
{
    // The app's own start, as the README's start command runs it: the host creates the [Application] (DroidApplication),
    // calls OnCreate (root container, root and main bootstrappers, first navigation), starts the launcher (MainActivity)
    // and runs the main looper until the screen settles. The start sets process-wide state, so it runs once per process;
    // it reads the console (the app's log), so it runs alone.
    [Collection("Process-wide state")]
    public class AppStartTests
    {
        [Fact]
        public void The_app_starts_through_its_application_and_launcher_and_shows_the_sign_in_screen()
        {
            var log = new StringWriter();
            var (stdout, stderr) = (Console.Out, Console.Error);
            var wrongThread = new List<Exception>();
            EventHandler<System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs> onThrow = (_, e) =>
            {
                if (e.Exception is CalledFromWrongThreadException) lock (wrongThread) wrongThread.Add(e.Exception);
            };
            Console.SetOut(TextWriter.Synchronized(log));
            Console.SetError(Console.Out);
            AppDomain.CurrentDomain.FirstChanceException += onThrow;
            AndroidProcess process;
            bool settled;
            try
            {
                process = AndroidProcess.Start(typeof(DroidApplication).Assembly);
                settled = process.RunUntilSettled(TimeSpan.FromSeconds(60));
                // Faulted tasks that nobody read reach the app's unobserved-exception handler when they are finalized.
                for (int i = 0; i < 2; i++) { GC.Collect(); GC.WaitForPendingFinalizers(); }
            }
            finally
            {
                AppDomain.CurrentDomain.FirstChanceException -= onThrow;
                Console.SetOut(stdout);
                Console.SetError(stderr);
            }

            Assert.True(settled, process.DumpScreen());
            Assert.IsType<DroidApplication>(process.Application);
            var activity = Assert.IsType<MainActivity>(process.Activity);
            Assert.Contains(activity.SupportFragmentManager.Fragments, f => f is CIdLoginView);
            Assert.Contains("Button #LoginButton", process.DumpScreen());
            Assert.Empty(wrongThread);
            // Errors and warnings of the app's log and Android's (an entry runs to the next timed or tagged line). Not the
            // start's: the push token the Firebase stand-in cannot give, and work that other tests of this process left on
            // dispatchers they disposed, which reaches the app's unobserved-exception handler when it is finalized.
            var problems = Regex.Split(log.ToString(), @"\n(?=\d\d:\d\d:\d\d\.\d{3} \[|[VDIWEA]/)")
                .Where(e => Regex.IsMatch(e, @"^(\S+ \[(ERROR|WARN)\]|[EW]/)"))
                .Where(e => !e.Contains("PushTokenSource: Could not read the push token") && !e.Contains("Object name: 'Dispatcher'"));
            Assert.False(problems.Any(), log.ToString());
        }
    }
}
