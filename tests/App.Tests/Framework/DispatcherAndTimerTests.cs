/*
 * Checks the background dispatcher, the UI-thread dispatcher, the dispatcher timer and the
 * exported framework services. The background dispatcher runs queued work on its own thread,
 * returns results and exceptions through tasks, and drops work whose token is cancelled before it
 * runs. The UI dispatcher posts through the current synchronization context, which a queueing
 * context here holds until the test drains it. The timer's system timer is replaced by one whose
 * callback the test fires by hand, and each tick reaches its handlers through the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Implementation.Threading;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;
using Xunit;

namespace App.Tests.Framework
{
    public class DispatcherAndTimerTests
    {
        [Fact]
        public async Task Dispatcher_runs_work_on_its_thread_by_priority_and_drops_cancelled_work()
        {
            using var dispatcher = new Dispatcher("Test");
            var order = new List<string>();
            var gate = new ManualResetEventSlim();
            var holding = new ManualResetEventSlim();
            var cancellation = new PrivateCancellationToken();

            // Holds the thread so the rest queues up behind it.
            var first = dispatcher.ExecuteAsync(() => { holding.Set(); gate.Wait(); });
            // This wait ensures the dispatcher thread is busy before anything else is queued, so
            // none of the later work can start early.
            holding.Wait();
            var low = dispatcher.ExecuteAsync(() => order.Add("low"), DispatcherPriority.Low);
            // Queued at Highest priority with a token, which is cancelled below before the thread
            // is released.
            var canceled = dispatcher.ExecuteAsync(() => order.Add("canceled"), DispatcherPriority.Highest, cancellation.PublicToken);
            var high = dispatcher.ExecuteAsync(() => dispatcher.CheckAccess() ? "on thread" : "elsewhere", DispatcherPriority.High);
            // Its exception must come back through its task.
            var failing = dispatcher.ExecuteAsync(() => throw new InvalidOperationException("boom"));
            cancellation.Cancel();
            gate.Set();

            Assert.Equal("on thread", await high);
            await low;
            // The cancelled work never ran, and its task ends as cancelled.
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => canceled);
            await Assert.ThrowsAsync<InvalidOperationException>(() => failing);
            // Only low was added, because the cancelled item was dropped.
            Assert.Equal(new[] { "low" }, order);
            // The test's own thread is not the dispatcher's thread.
            Assert.False(dispatcher.CheckAccess());
        }

        [Fact]
        public void UI_dispatcher_runs_through_the_looper_context_most_urgent_first()
        {
            var looper = new QueueingContext();
            var previous = SynchronizationContext.Current;
            // Installed before the dispatcher is built so that the dispatcher posts here. The
            // previous context is restored in finally so later tests on this thread do not inherit
            // it.
            SynchronizationContext.SetSynchronizationContext(looper);
            try
            {
                var dispatcher = new UIThreadDispatcher();
                var order = new List<string>();
                dispatcher.ExecuteAsync(() => order.Add("low"), DispatcherPriority.Low);
                var high = dispatcher.ExecuteAsync(() => order.Add(dispatcher.CheckAccess() ? "high on UI" : "high elsewhere"), DispatcherPriority.High);

                while (looper.Posts.Count > 0) looper.Posts.Dequeue()();

                // High was queued second but ran first, and CheckAccess was true inside the posted
                // work.
                Assert.Equal(new[] { "high on UI", "low" }, order);
                Assert.True(high.IsCompletedSuccessfully);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        private sealed class QueueingContext : SynchronizationContext
        {
            public Queue<Action> Posts { get; } = new();

            /// <summary>
            /// Queues the callback instead of running it, so nothing runs until the test drains
            /// Posts.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => Posts.Enqueue(() => d(state));
        }

        [Fact]
        public async Task Timer_ticks_through_the_dispatcher_and_a_stopped_session_drops_its_tick()
        {
            using var dispatcher = new Dispatcher("Timers");
            var systemTimers = new ManualSystemTimers();
            // Once mode gives one tick per Start.
            var timer = new DispatcherTimer(dispatcher, systemTimers, new TimerSessionFactory()) { Interval = TimeSpan.FromSeconds(1), ScheduleMode = ScheduleMode.Once };
            var ticks = 0;
            timer.Tick += () => ticks++;

            timer.Start();
            // Fire runs the captured callback, which only queues the tick on the dispatcher.
            systemTimers.Fire();
            // Awaiting empty work lets the queued tick run first, so the count is settled when it
            // is checked.
            await dispatcher.ExecuteAsync(() => { });
            Assert.Equal(1, ticks);
            // In Once mode the timer stops itself after its tick.
            Assert.False(timer.IsStarted);

            timer.Start();
            // Takes the started session's callback before stopping the timer.
            var stale = systemTimers.Pending;
            timer.Stop();
            // Running the old callback after Stop gives no tick, because the stopped session drops
            // it.
            stale();
            await dispatcher.ExecuteAsync(() => { });
            Assert.Equal(1, ticks);
        }

        private sealed class ManualSystemTimers : ISystemTimersFactory
        {
            public Action Pending { get; private set; }

            public IDisposable StartOnce(TimeSpan dueTime, Action callback)
            {
                Pending = callback;
                // A CancellationTokenSource serves only as the returned disposable; disposing it
                // leaves Pending callable.
                return new CancellationTokenSource();
            }

            public void Fire() => Pending();
        }
    }
}

namespace App.Tests.Framework
{
    using System.Linq;
    using Core.Container;
    using Core.Container.Attributes;
    using Core.Container.Build;
    using Core.Container.Registry;

    /// <summary>
    /// Builds a container from every Export-marked type in the framework assembly and checks a
    /// deferred event: a burst of requests raises Raised once, on the main thread.
    /// </summary>
    public class FrameworkExportsTests
    {
        [Fact]
        public async Task Exported_framework_services_resolve_and_a_burst_of_deferred_requests_raises_once_on_the_main_thread()
        {
            // IsDefined with inherit false counts only types that carry the attribute themselves.
            var exported = typeof(MainThreadDispatcher).Assembly.GetTypes().Where(t => t.IsDefined(typeof(ExportAttribute), false));
            var container = new ContainerBuilder { CompileTimeRegistrations = new ExportedTypesRegistrations(exported) }.Build();
            var mainThread = container.Resolve<IMainThreadDispatcher>();
            var deferredEvent = container.Resolve<IDeferredEventsFactory>().Create(TimeSpan.FromMilliseconds(30), 10);
            var raised = 0;
            var raisedOnMain = new TaskCompletionSource<bool>();
            // TrySetResult is used so that a second raise cannot throw here; the count check below
            // catches it instead.
            deferredEvent.Raised += () => { raised++; raisedOnMain.TrySetResult(mainThread.CheckAccess()); };

            // Five requests in a row, all made before the 30 ms delay can pass.
            for (var i = 0; i < 5; i++) deferredEvent.RaiseIfNeeded();

            Assert.True(await raisedOnMain.Task.WaitAsync(TimeSpan.FromSeconds(5)));
            // An extra wait well beyond 30 ms, so that any further raise would show up before the
            // count is checked.
            await Task.Delay(150);
            Assert.Equal(1, raised);
        }
    }
}
