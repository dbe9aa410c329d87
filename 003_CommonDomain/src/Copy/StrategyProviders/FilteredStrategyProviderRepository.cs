/*
 * Keeps a paged, filtered list of strategy providers in step with the current filter settings.
 * Every filter change, sorting change or readiness event clears the list and loads the first page.
 * LoadMoreAsync then appends further pages, using the number of providers already held as the
 * skip. A generation counter ties each answer to the reload that started it, so a slow answer for
 * an old filter cannot mix into the new list. Single providers can also be looked up, first in the
 * loaded list and then at the hub.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Copy.StrategyProviders.Filter;
using Common.Domain.Copy.StrategyProviders.Filter.Options;
using Common.Domain.Repositories.Collections;
using Common.Domain.TryResult;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.StrategyProviders
{
    /// <summary>
    /// The strategy providers that pass the filter settings, asked from the hub a page at a time
    /// (ProtoJMStrategyProviderSearchReq); a change of the filter or the sorting loads the first page again.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IFilteredStrategyProviderRepository))]
    public class FilteredStrategyProviderRepository : ReadyStatusWrapper, IFilteredStrategyProviderRepository
    {
        public const int PageSize = 20;

        private readonly ICIdCommunicator _communicator;
        private readonly IStrategyProvidersFilterSettingsStorage _filterSettingsStorage;
        private readonly RepositoryItemsCollection<IStrategyProvider> _strategyProviders = new RepositoryItemsCollection<IStrategyProvider>();
        /// <summary>
        /// Total the hub reported for the current filter. It is zero after a reload until the first
        /// page arrives, which keeps CanLoadMore false in the meantime.
        /// </summary>
        private int _total;
        /// <summary>
        /// Raised by each reload; a page whose captured generation no longer matches this value is
        /// dropped.
        /// </summary>
        private int _generation;
        private bool _isLoading;

        public FilteredStrategyProviderRepository(ICIdCommunicator communicator, IStrategyProvidersFilterSettingsStorage filterSettingsStorage)
            : base(communicator)
        {
            _communicator = communicator;
            _filterSettingsStorage = filterSettingsStorage;
            // A filter change reloads without raising SortingApplied. A sorting change reloads and
            // raises SortingApplied only if that reload is still the newest when its page arrives.
            _filterSettingsStorage.SettingsChanged += () => _ = ReloadAsync(false);
            _filterSettingsStorage.SortingChanged += () => _ = ReloadAsync(true);
            // Reloads whenever the connection becomes ready, and also at once if it already is, so
            // a repository built after readiness still loads.
            Ready += () => _ = ReloadAsync(false);
            if (IsReady)
                _ = ReloadAsync(false);
        }

        public IRepositoryItems<IStrategyProvider> StrategyProviders => _strategyProviders;
        /// <summary>
        /// True while fewer items are held than the hub's total. For example, with a total of 45,
        /// pages of 20 are asked with skips 0, 20 and 40, and after that 45 of 45 ends it.
        /// </summary>
        public bool CanLoadMore => _strategyProviders.Count < _total;
        public bool IsLoading => _isLoading;

        public event Action CanLoadMoreChanged;
        public event Action SortingApplied;
        public event Action IsLoadingChanged;

        /// <summary>
        /// Returns false without sending a request while a load runs or nothing is left. Otherwise
        /// it loads the next page within the current generation, so a reload started in the
        /// meantime discards that page.
        /// </summary>
        public async Task<bool> LoadMoreAsync(CancellationToken cancellationToken)
        {
            if (_isLoading || !CanLoadMore)
                return false;
            return await LoadPageAsync(_generation, _strategyProviders.Count, cancellationToken);
        }

        /// <summary>
        /// Clears the list and the total before awaiting, so listeners never see old items under
        /// the new filter. The generation is checked again after the await because another reload
        /// may have started.
        /// </summary>
        private async Task ReloadAsync(bool sortingChanged)
        {
            var generation = ++_generation;
            _strategyProviders.Clear();
            _total = 0;
            await LoadPageAsync(generation, 0, CancellationToken.None);
            if (sortingChanged && generation == _generation)
                SortingApplied?.Invoke();
        }

        /// <summary>Loads the page from skip on; a page of an older filter (generation) is dropped.</summary>
        private async Task<bool> LoadPageAsync(int generation, int skip, CancellationToken cancellationToken)
        {
            SetIsLoading(true);
            var result = await _communicator.SendRequestAsTask<ProtoJMStrategyProviderSearchRes>(
                CreateSearchRequest(_filterSettingsStorage.CurrentSettings, skip, PageSize), cancellationToken);
            // A newer reload has started: this page is dropped, and IsLoading is left to the newer
            // load, which has already set it.
            if (generation != _generation)
                return false;
            SetIsLoading(false);
            if (!result.Succeed)
                return false;
            // Skips providers whose Id is already held, so an Id that comes back on a later page
            // is kept only once.
            var known = _strategyProviders.Select(sp => sp.Id).ToHashSet();
            var page = result.Response.StrategyProviderRoi.Where(sp => !known.Contains(sp.StrategyProviderId))
                .Select(CopyMessageConverter.ToStrategyProvider).ToList();
            _total = result.Response.AmountOfStrategyProviders;
            _strategyProviders.AddRange(page);
            CanLoadMoreChanged?.Invoke();
            // False when the page brought nothing new, either because it was empty or because all
            // of it was duplicates. The total and CanLoadMoreChanged are still updated.
            return page.Count > 0;
        }

        private void SetIsLoading(bool isLoading)
        {
            if (_isLoading == isLoading)
                return;
            _isLoading = isLoading;
            IsLoadingChanged?.Invoke();
        }

        /// <summary>
        /// Gives one of three outcomes. A provider found in the list or at the hub is returned as a
        /// success. A StrategyProviderNotFound error gives a success holding null, and any other
        /// error gives a failure. A provider fetched from the hub is not added to the list.
        /// </summary>
        public async Task<TryResult<IStrategyProvider>> GetStrategyProviderOrNullAsync(long strategyProviderId, CancellationToken cancellationToken)
        {
            var loaded = _strategyProviders.FirstOrDefault(sp => sp.Id == strategyProviderId);
            if (loaded != null)
                return TryResult.TryResult.From(loaded);
            var result = await _communicator.SendRequestAsTask<ProtoJMGetStrategyProviderRes>(
                new ProtoJMGetStrategyProviderReq { StrategyProviderId = strategyProviderId }, cancellationToken);
            if (!result.Succeed)
                return result.Error?.ErrorCode == ProtoJMErrorCodes.StrategyProviderNotFound
                    ? TryResult.TryResult.From<IStrategyProvider>(null)
                    : TryResult.TryResult.Fail<IStrategyProvider>();
            return TryResult.TryResult.From<IStrategyProvider>(CopyMessageConverter.ToStrategyProvider(result.Response.StrategyProvider));
        }

        public async Task<IStrategyProvider> TryGetAsync(long id)
        {
            var result = await GetStrategyProviderOrNullAsync(id, CancellationToken.None);
            return result.IsSuccess ? result.Value : null;
        }

        /// <summary>The search request of the filter settings: one page from skip on.</summary>
        public static ProtoJMStrategyProviderSearchReq CreateSearchRequest(IStrategyProvidersFilterSettings settings, int skip, int limit)
        {
            // The Copiers, CopyingCapitals and Rank sortings map to their hub types; any other
            // value, Roi included, sorts by ROI.
            var request = new ProtoJMStrategyProviderSearchReq
            {
                TimeFrameRoi = CopyMessageConverter.ToProto(settings.RoiPeriod),
                Skip = skip,
                Limit = limit,
                SearchSortingType = settings.SortingType switch
                {
                    StrategyProvidersSortingType.Copiers => ProtoJMSearchSortingType.COPIERS_FROM_MAX,
                    StrategyProvidersSortingType.CopyingCapitals => ProtoJMSearchSortingType.FUNDS_FROM_MAX,
                    StrategyProvidersSortingType.Rank => ProtoJMSearchSortingType.RANK_FROM_MAX,
                    _ => ProtoJMSearchSortingType.ROI_FROM_MAX
                }
            };
            // For All, Live stays unset, so the request carries no account-type filter. Otherwise
            // Live is true for the Live type and false for any other type.
            if (settings.AccountType != StrategyProviderAccountType.All)
                request.Live = settings.AccountType == StrategyProviderAccountType.Live;
            // Whitespace-only text adds no name filter; any other text is sent trimmed.
            if (!string.IsNullOrWhiteSpace(settings.SearchText))
                request.StrategyProviderName = settings.SearchText.Trim();
            // Only null skips the ROI range. MoreThanZeroPercent still sends From = 0 ×
            // ProtoJMRoiScale.PerRate, unlike the zero minimums for followers and funds, which are
            // skipped.
            if (MinRoi(settings.Roi) is decimal minRoi)
                request.Roi = new ProtoLongRange { From = (long) (minRoi * ProtoJMRoiScale.PerRate) };
            // ToTimestamp is set to the moment the chosen age ago, for example 30 days before now
            // for MoreThanOneMonth.
            if (MinAge(settings.Age) is TimeSpan age)
                request.ToTimestamp = CopyMessageConverter.ToTimestamp(DateTime.UtcNow - age);
            // A minimum of zero, from FromZero or any unknown option, adds no follower range.
            if (MinFollowers(settings.FollowersAmount) is int followers and > 0)
                request.FollowersAmount = new ProtoIntRange { From = followers };
            if (MinFunds(settings.FundsInManagement) is decimal funds and > 0)
                request.FundsInManagement = new ProtoLongRange { From = CopyMessageConverter.ToMoney(funds) };
            // Each fee above zero becomes an upper bound. The cast drops the fraction, so 2.7 is
            // sent as 2.
            if (settings.CommissionRate > 0)
                request.CommissionRate = new ProtoIntRange { To = (int) settings.CommissionRate };
            if (settings.ManagementFee > 0)
                request.ManagementFee = new ProtoIntRange { To = (int) settings.ManagementFee };
            if (settings.PerformanceFee > 0)
                request.PerformanceFee = new ProtoIntRange { To = (int) settings.PerformanceFee };
            return request;
        }

        /// <summary>The least ROI (a rate) that the option asks for; null for any.</summary>
        public static decimal? MinRoi(StrategyRoi roi) => roi switch
        {
            StrategyRoi.MoreThanZeroPercent => 0m,
            StrategyRoi.MoreThanFivePercents => 0.05m,
            StrategyRoi.MoreThanTenPercents => 0.10m,
            StrategyRoi.MoreThanFifteenPercents => 0.15m,
            StrategyRoi.MoreThanTwentyFiveFivePercents => 0.25m,
            StrategyRoi.MoreThanFiftyPercents => 0.50m,
            _ => null
        };

        /// <summary>
        /// Days before now for each age option, counted as fixed day counts, so six months is 182
        /// days. Null for any other option.
        /// </summary>
        private static TimeSpan? MinAge(StrategyAge age) => age switch
        {
            StrategyAge.MoreThanOneWeek => TimeSpan.FromDays(7),
            StrategyAge.MoreThanOneMonth => TimeSpan.FromDays(30),
            StrategyAge.MoreThanThreeMonths => TimeSpan.FromDays(91),
            StrategyAge.MoreThanSixMonths => TimeSpan.FromDays(182),
            StrategyAge.MoreThanOneYear => TimeSpan.FromDays(365),
            _ => null
        };

        /// <summary>
        /// Zero for FromZero and any other option; the search request then adds no follower range.
        /// </summary>
        private static int MinFollowers(StrategyFollowersAmount amount) => amount switch
        {
            StrategyFollowersAmount.FromTen => 10,
            StrategyFollowersAmount.FromFifty => 50,
            StrategyFollowersAmount.FromOneHundred => 100,
            StrategyFollowersAmount.FromTwoHundredAndFifty => 250,
            StrategyFollowersAmount.FromFiveHundred => 500,
            _ => 0
        };

        /// <summary>
        /// Minimum funds as plain decimal amounts before the ToMoney conversion; zero adds no
        /// range.
        /// </summary>
        private static decimal MinFunds(StrategyFundsInManagement funds) => funds switch
        {
            StrategyFundsInManagement.FromOneThousand => 1000m,
            StrategyFundsInManagement.FromTenThousand => 10000m,
            StrategyFundsInManagement.FromFiftyThousand => 50000m,
            StrategyFundsInManagement.FromOneHundredThousand => 100000m,
            StrategyFundsInManagement.FromFiveHundredThousand => 500000m,
            StrategyFundsInManagement.FromOneMillion => 1000000m,
            _ => 0m
        };
    }
}
