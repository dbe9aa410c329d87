/*
 * Test doubles for the chart view model tests. Navigation logs navigated view models and back
 * presses in one ordered list. Favourite chart periods are kept in an in-memory repository
 * collection.
 */
using System.Collections.Generic;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Common.Domain.Repositories.Collections;
using Mobile.ViewModels.Services.Navigation;

namespace App.Tests.ViewModels.Chart
{
    internal sealed class RecordingNavigation : INavigationService
    {
        public readonly List<object> Calls = new();
        public void Navigate(object viewModel) => Calls.Add(viewModel);
        /// <summary>
        /// Back presses go into the same list as the string back, so tests can check the exact
        /// order of navigation and closing.
        /// </summary>
        public void GoBack() => Calls.Add("back");
    }

    internal sealed class InMemoryFavorites : IFavoriteChartFramePeriodPersistenceService
    {
        /// <summary>
        /// Add and remove change this collection directly, and it is also what Items exposes.
        /// </summary>
        private readonly RepositoryItemsCollection<ChartFramePeriod> _items = new();
        public IRepositoryItems<ChartFramePeriod> Items => _items;
        public void AddFavorite(ChartFramePeriod chartFramePeriod) => _items.Add(chartFramePeriod);
        public void RemoveFavorite(ChartFramePeriod chartFramePeriod) => _items.Remove(chartFramePeriod);
    }
}
