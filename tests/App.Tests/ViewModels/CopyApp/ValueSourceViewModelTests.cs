/*
 * Checks that ValueSourceViewModel reports its source's Value, raises PropertyChanged for Value
 * when the source raises Invalidated, unsubscribes on Dispose, and disposes the source only when
 * it is built with true.
 */
using System;
using System.Collections.Generic;
using App.Tests.Domain.Trading;
using Common.Domain.ValueSources;
using Mobile.ViewModels.ValueSources;
using Xunit;

namespace App.Tests.ViewModels.CopyApp
{
    public class ValueSourceViewModelTests
    {
        /// <summary>
        /// Combines a value source with IDisposable so the test can see whether Dispose reaches the
        /// source.
        /// </summary>
        public interface IDisposableSource : IValueSource<int>, IDisposable
        {
        }

        [Fact]
        public void A_value_follows_its_source_and_disposes_it_only_when_the_caller_handed_it_over()
        {
            var owned = Fake.Of<IDisposableSource>(("Value", 5));
            var shared = Fake.Of<IDisposableSource>(("Value", 7));
            var viewModel = new ValueSourceViewModel<int>(owned, true);
            var changes = new List<string>();
            viewModel.PropertyChanged += (_, e) => changes.Add(e.PropertyName);

            Fake.Get(owned).Raise("Invalidated");
            viewModel.Dispose();
            // The one-argument constructor does not take ownership, so this source must not be
            // disposed.
            new ValueSourceViewModel<int>(shared).Dispose();

            Assert.Equal(5, viewModel.Value);
            Assert.Equal(new[] { "Value" }, changes);
            Assert.Contains(Fake.Get(owned).Calls, c => c.Name == "Dispose");
            Assert.DoesNotContain(Fake.Get(shared).Calls, c => c.Name == "Dispose");
            Assert.Contains(Fake.Get(owned).Calls, c => c.Name == "remove_Invalidated");
        }
    }
}
