/*
 * Shows one economic event, either from a ready view model or by loading it from the repository.
 * The first constructor sets the event at once and a completed Loading task. The second starts
 * LoadAsync, which sets its result through the NewsInfoViewModel setter so that IsLoading is
 * raised along with it.
 */
using System.Threading.Tasks;
using Common.Domain.EconomicCalendar.Repositories;
using Common.Domain.User;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.News.Details
{
    /// <summary>
    /// One economic event in full: either an event the timeline already holds, or one loaded by
    /// its id (from a notification); IsLoading is true until it is there.
    /// </summary>
    public sealed class NewsDetailsViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        private INewsInfoViewModel _newsInfoViewModel;

        public NewsDetailsViewModel(INewsInfoViewModel newsInfoViewModel)
        {
            _newsInfoViewModel = newsInfoViewModel;
            Loading = Task.CompletedTask;
        }

        public NewsDetailsViewModel(string asset, string newsInfoId, System.DateTime date, IEconomicCalendarRepository repository, IUserTimeOffsetService userTime)
        {
            Loading = LoadAsync(asset, newsInfoId, date, repository, userTime);
        }

        public string AnalyticScreenId => "NewsDetails";

        public INewsInfoViewModel NewsInfoViewModel
        {
            get => _newsInfoViewModel;
            private set
            {
                // SetProperty reports whether the value changed, and only then is IsLoading raised
                // again, since it is derived from the same field.
                if (SetProperty(ref _newsInfoViewModel, value))
                    RaisePropertyChanged(nameof(IsLoading));
            }
        }

        public bool IsLoading => _newsInfoViewModel == null;

        public Task Loading { get; }

        private async Task LoadAsync(string asset, string id, System.DateTime date, IEconomicCalendarRepository repository, IUserTimeOffsetService userTime)
        {
            var result = await repository.GetByIdAsync(asset, id, date, true, PublicCancellationToken.None);
            // A null, failed or empty result leaves the field null, so IsLoading stays true even
            // though Loading completes.
            if (result != null && result.Succeed && result.EventInfo != null)
                NewsInfoViewModel = new NewsInfoViewModel(result.EventInfo, userTime);
        }
    }
}
