/*
 * Checks the date and amount extension methods and the resolver's initialization. The resolver
 * waits until every lock taken with LockInitialization is disposed before it completes, raises its
 * event and refuses a second Initialize.
 */
using System;
using Core.Container.Build;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using Xunit;

namespace App.Tests.Framework
{
    public class ExtensionsAndResolverTests
    {
        [Fact]
        public void Week_rules_follow_iso_weeks_running_monday_to_sunday()
        {
            // Monday 29 December 2014 belongs to week 1 of 2015.
            Assert.Equal(1, new DateTime(2014, 12, 29).WeekOfYear());
            // Sunday 4 February 2024 at 18:00 falls in the week that began on Monday 29 January,
            // and the result is at midnight.
            Assert.Equal(new DateTime(2024, 1, 29), new DateTime(2024, 2, 4, 18, 0, 0).ThisWeekMonday());
            // The end of 31 January is its last millisecond, one millisecond before 1 February
            // starts.
            Assert.Equal(new DateTime(2024, 1, 31).AddDays(1).AddMilliseconds(-1), new DateTime(2024, 1, 31, 9, 0, 0).EndOfTheDay());
            Assert.Equal("0.65m", 650000m.ToAmountWithPowerPrefixString(2));
        }

        [Fact]
        public void Resolver_is_initialized_only_after_every_initialization_lock_is_released()
        {
            var resolver = new Resolver();
            var container = new ContainerBuilder().Build();
            var initializedEvents = 0;
            resolver.InitializedEvent += () => initializedEvents++;

            var initializationLock = resolver.LockInitialization();
            resolver.Initialize(container);
            Assert.False(resolver.IsInitialized);

            initializationLock.Dispose();
            // A second Dispose of the same lock adds nothing, so the event below still fires only
            // once.
            initializationLock.Dispose();
            Assert.True(resolver.InitializedTask.IsCompleted);
            Assert.Equal(1, initializedEvents);
            Assert.Throws<InvalidOperationException>(() => resolver.Initialize(container));
        }
    }
}
