/*
 * Checks the view action scheduler against a recording UI dispatcher that always reports access.
 * For the one overload the tests expect to be called, the dispatcher records the priority without
 * running the action. So an action that ran shows the scheduler called it directly, and an entry
 * in Queued shows it was handed to the dispatcher. The theories map each queued inflate priority
 * to a dispatcher priority, and check that two priorities outside the scheduler's range throw.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Views;
using Xunit;

namespace App.Tests.Start
{
    // The views' inflation goes through the app's ViewActionScheduler: what runs now, what is queued and at which priority.
    public class ViewActionSchedulerTests
    {
        private sealed class RecordingUIThreadDispatcher : IUIThreadDispatcher
        {
            public readonly List<DispatcherPriority> Queued = new List<DispatcherPriority>();
            /// <summary>
            /// Reports UI-thread access on every call.
            /// </summary>
            public bool CheckAccess() => true;
            /// <summary>
            /// Records the priority but never runs the action, so a queued action's flag stays
            /// false.
            /// </summary>
            public Task ExecuteAsync(Action action, DispatcherPriority priority = DispatcherPriority.Normal, IPublicCancellationToken token = null) { Queued.Add(priority); return Task.CompletedTask; }
            public Task ExecuteAsync(Action action, DispatcherPriority priority, CancellationToken cancellationToken) => throw new NotSupportedException();
            public Task ExecuteAsync(Func<Task> action, DispatcherPriority priority = DispatcherPriority.Normal, IPublicCancellationToken token = null) => throw new NotSupportedException();
            public Task<T> ExecuteAsync<T>(Func<T> func, DispatcherPriority priority = DispatcherPriority.Normal, IPublicCancellationToken token = null) => throw new NotSupportedException();
            public Task<T> ExecuteAsync<T>(Func<Task<T>> func, DispatcherPriority priority = DispatcherPriority.Normal, IPublicCancellationToken token = null) => throw new NotSupportedException();
            public void TryExecuteSyncOrSchedule(Action action, IPublicCancellationToken cancellationToken) => throw new NotSupportedException();
        }

        [Theory]
        [InlineData(InflatePriority.High, DispatcherPriority.Highest)]
        [InlineData(InflatePriority.DispatchQueue, DispatcherPriority.Medium)]
        [InlineData(InflatePriority.Low, DispatcherPriority.Low)]
        public void Scheduled_priorities_are_queued_on_the_UI_dispatcher(InflatePriority inflatePriority, DispatcherPriority expected)
        {
            var dispatcher = new RecordingUIThreadDispatcher();
            var ran = false;

            new ViewActionScheduler(dispatcher).InvokeOrSchedule(() => ran = true, inflatePriority, PublicCancellationToken.None);

            // A queued priority does not run inline, even though the dispatcher reports access.
            Assert.False(ran);
            Assert.Equal(new[] { expected }, dispatcher.Queued);
        }

        [Fact]
        public void Exclusive_and_blocking_run_at_once_unless_cancelled()
        {
            var dispatcher = new RecordingUIThreadDispatcher();
            var scheduler = new ViewActionScheduler(dispatcher);
            var runs = 0;
            var cancelled = new PrivateCancellationToken();
            // Cancelled before it is ever used.
            cancelled.Cancel();

            scheduler.InvokeOrSchedule(() => runs++, InflatePriority.Exclusive, PublicCancellationToken.None);
            scheduler.InvokeOrSchedule(() => runs++, InflatePriority.Blocking, PublicCancellationToken.None);
            scheduler.InvokeOrSchedule(() => runs++, InflatePriority.Exclusive, cancelled.PublicToken);

            // The two uncancelled calls run inline; the cancelled one neither runs nor gets
            // queued.
            Assert.Equal(2, runs);
            Assert.Empty(dispatcher.Queued);
        }

        [Theory]
        [InlineData(InflatePriority.Immediately)]
        [InlineData(InflatePriority.OnDemand)]
        public void Priorities_the_views_never_schedule_are_refused(InflatePriority inflatePriority)
        {
            var scheduler = new ViewActionScheduler(new RecordingUIThreadDispatcher());

            // Immediately and OnDemand are not handled by the scheduler and throw
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => scheduler.InvokeOrSchedule(() => { }, inflatePriority, PublicCancellationToken.None));
        }
    }
}
