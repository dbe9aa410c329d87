/*
 * Builds the app's log service through its Android factory with test tools off. It writes a trace
 * and a warning under a logger named after this class, then reads what reached Crashlytics. Only
 * the warning may arrive, on one line holding the level, the logger name, the message and the
 * exception's text. The console target factory must never be asked for a target.
 */
using System;
using System.Linq;
using Common.Domain.Application.Configuration;
using Common.Domain.Instrumentation.Log;
using Core.Container;
using Core.Framework.Extension.Implementation.Threading;
using Core.Framework.Extension.Tasks;
using Firebase.Crashlytics;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Instrumentation.Log;
using Xunit;

namespace App.Tests.Start
{
    // Its main thread dispatcher sets the process-wide main thread id, so it runs apart from the start test.
    [Collection("Binding IoC")]
    public class LogServiceTests
    {
        private sealed class InstrumentationConfiguration : IInstrumentationConfigurationService
        {
            /// <summary>
            /// False, so the factory is expected never to create a console target.
            /// </summary>
            public bool ShowTestTools => false;
        }

        private sealed class ConsoleTargetFactory : IFactory<IConsoleLogEventsTarget>
        {
            public int Created;
            /// <summary>
            /// Counts requests; the test expects the count to stay zero.
            /// </summary>
            public IConsoleLogEventsTarget Create() { Created++; return null; }
        }

        [Fact]
        public void The_apps_log_goes_to_crashlytics_from_the_minimum_level_up_and_to_the_console_only_with_test_tools()
        {
            var consoleTargets = new ConsoleTargetFactory();
            using var mainThread = new MainThreadDispatcher();
            var factory = new DroidLogServiceFactory(new InstrumentationConfiguration(), new TaskSchedulersProvider(mainThread), new TaskFactory(),
                consoleTargets, (IBuildConfiguration)DroidBuildConfiguration.Instance);
            var logger = factory.Create().GetLoggerWithName(nameof(LogServiceTests));

            // Expected to fall below the configured minimum level, so nothing reaches Crashlytics
            // for it.
            logger.Trace("below the minimum");
            logger.Warn(new InvalidOperationException("boom"), "it failed");

            // Filters by the logger name because the shared Crashlytics log can hold lines written
            // by other code.
            var lines = FirebaseCrashlytics.Instance.Logs.Where(l => l.Contains(nameof(LogServiceTests))).ToList();
            var line = Assert.Single(lines);
            Assert.Contains("[WARN] LogServiceTests: it failed", line);
            Assert.Contains("boom", line);
            Assert.Equal(0, consoleTargets.Created);
        }
    }
}
