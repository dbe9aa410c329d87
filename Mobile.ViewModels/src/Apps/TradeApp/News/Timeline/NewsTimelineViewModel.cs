/*
 * Loads this week's economic events for a symbol's base and quote assets once, at construction,
 * into a flat list that mixes day headers and event rows. Fill sorts the events by UTC time,
 * groups them by the user's calendar day and adds a header before each group. It also records the
 * index of the first event not yet past, which the view reads from IndexToScroll. Selecting an
 * index navigates to that event's details and resets the selection to -1, so the same row can be
 * picked again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.EconomicCalendar;
using Common.Domain.EconomicCalendar.Repositories;
using Common.Domain.EconomicCalendar.TimeFilter;
using Common.Domain.Time;
using Common.Domain.Symbols;
using Common.Domain.User;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.News.Details;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.News.Timeline
{
    /// <summary>The economic events of a symbol's currencies, one header per day.</summary>
    public interface INewsTimelineViewModel : INavigatableViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        IUIThreadCollection<object> Items { get; }

        IValueViewModel<int?> IndexToScroll { get; }

        bool ShowNoEvents { get; }

        int SelectedEventIndex { get; set; }
    }

    /// <summary>
    /// Loads this week's events of the symbol's base and quote assets, groups them by the user's
    /// day and scrolls to the first event still to come; picking an event opens its details.
    /// </summary>
    public sealed class NewsTimelineViewModel : NotifyPropertyChangedBase, INewsTimelineViewModel
    {
        private readonly ISymbol _symbol;
        private readonly IEconomicCalendarRepository _repository;
        private readonly IUserTimeService _userTime;
        private readonly INavigationService _navigationService;
        private readonly UIThreadCollection<object> _items = new UIThreadCollection<object>();
        private readonly ValueViewModel<int?> _indexToScroll = new ValueViewModel<int?>();
        private bool _showNoEvents;
        /// <summary>
        /// -1 means nothing is selected, and the setter returns it there after every pick.
        /// </summary>
        private int _selectedEventIndex = -1;

        public NewsTimelineViewModel(ISymbol symbol, IEconomicCalendarRepository repository, IUserTimeService userTime, INavigationService navigationService)
        {
            _symbol = symbol;
            _repository = repository;
            _userTime = userTime;
            _navigationService = navigationService;
            Loading = LoadAsync();
        }

        public string AnalyticScreenId => "NewsTimeline";

        public IUIThreadCollection<object> Items => _items;

        public IValueViewModel<int?> IndexToScroll => _indexToScroll;

        public bool ShowNoEvents
        {
            get => _showNoEvents;
            private set => SetProperty(ref _showNoEvents, value);
        }

        public int SelectedEventIndex
        {
            get => _selectedEventIndex;
            set
            {
                _selectedEventIndex = value;
                // Out-of-range indexes and header rows are ignored; only event rows navigate.
                if (value >= 0 && value < _items.Count && _items[value] is INewsInfoViewModel news)
                    _navigationService.Navigate(new NewsDetailsViewModel(news));
                _selectedEventIndex = -1;
                // Raised after the reset, so the bound view reads -1 and clears its selection.
                RaisePropertyChanged();
            }
        }

        /// <summary>The first load (the view shows the list once it completes).</summary>
        public Task Loading { get; }

        private async Task LoadAsync()
        {
            var result = await _repository.GetAsync(_symbol.BaseAsset?.Name, _symbol.QuoteAsset?.Name, DateTimeFilter.ThisWeek, true,
                                                    PublicCancellationToken.None);
            // A null or failed result is treated as no events, so ShowNoEvents becomes true.
            Fill(result != null && result.Succeed ? result.News : Array.Empty<IEconomicEventInfo>());
        }

        private void Fill(IReadOnlyCollection<IEconomicEventInfo> news)
        {
            // Clearing first means a fill always starts from an empty list.
            _items.Clear();
            int? firstComing = null;
            // Without a time service, "now" is the device's UTC clock, and UserTime leaves days in
            // UTC.
            var now = _userTime?.ServerUtcNow ?? DateTime.UtcNow;
            foreach (var day in news.OrderBy(n => n.UtcDateTime).GroupBy(n => UserTime(n.UtcDateTime).Date))
            {
                _items.Add(new HeaderNewsInfoViewModel(day.Key));
                foreach (var item in day)
                {
                    // firstComing is the index the event is about to take, counting headers. With
                    // a header at 0, a past event at 1 and the next header at 2, a coming event
                    // gets 3.
                    if (firstComing == null && item.UtcDateTime >= now)
                        firstComing = _items.Count;
                    _items.Add(new NewsInfoViewModel(item, _userTime));
                }
            }
            _indexToScroll.Value = firstComing;
            // Headers are added only with events, so an empty list means no events at all.
            ShowNoEvents = _items.Count == 0;
        }

        private DateTime UserTime(DateTime utc) => _userTime?.UtcToUserTime(utc) ?? utc;
    }
}
