using System;
using System.ComponentModel;
using System.Globalization;
using Common.Domain.Account;
using Common.Domain.Blotter.Events;
using Common.Domain.CId.Account;
using System.Linq;
using Common.Domain.Copy.Followers;
using Common.Domain.Deals;
using Common.Domain.Time;
using Common.Domain.Trading.Deals;
using Common.Domain.Trading.Positions;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.Blotter.Items
{
    /// <summary>A blotter card: its title and the time of its event.</summary>
    public interface IBlotterCardViewModel : IBlotterItemViewModel, INotifyPropertyChanged
    {
        string Title { get; }

        IValueViewModel<string> TimeViewModel { get; }
    }

    /// <summary>The card of one kind of event, read from the domain event.</summary>
    public abstract class BlotterCardViewModel<TItem> : BlotterItemViewModel, IBlotterCardViewModel where TItem : IBlotterItem
    {
        protected BlotterCardViewModel(TItem item, BlotterItemContext context) : base(item)
        {
            Data = item;
            Context = context;
            TimeViewModel = new ValueViewModel<string>(context.FormatTime(item.UtcItemTime));
        }

        protected TItem Data { get; }

        protected BlotterItemContext Context { get; }

        public abstract string Title { get; }

        public IValueViewModel<string> TimeViewModel { get; }
    }

    /// <summary>The services the cards' commands use, and the formats they share.</summary>
    [Export(typeof(BlotterItemContext))]
    public sealed class BlotterItemContext
    {
        private readonly IFollowerRepository _followerRepository;
        private readonly ICopyPagesNavigator _copyPagesNavigator;
        private readonly IFactory<FilterEventsViewModel> _filterFactory;
        private readonly IPositionRepository _positions;
        private readonly Func<IPosition, ModifyPositionTabbedViewModel> _positionDetails;
        private readonly ILightDealRepository _deals;
        private readonly Func<IClosingLightDeal, DealDetailsViewModel> _dealDetails;

        public BlotterItemContext(INavigationService navigationService, IBlotterTradeViewModelFactory tradeViewModelFactory,
                                  IAffectedSymbolListViewModelFactory affectedSymbolListFactory, IFollowerRepository followerRepository,
                                  ICopyPagesNavigator copyPagesNavigator, IFactory<FilterEventsViewModel> filterFactory,
                                  ITargetTradeViewModelFactory targetTradeViewModelFactory, IPositionRepository positions,
                                  Func<IPosition, ModifyPositionTabbedViewModel> positionDetails, ILightDealRepository deals,
                                  Func<IClosingLightDeal, DealDetailsViewModel> dealDetails, IUserTimeService userTime = null)
        {
            UserTime = userTime;
            _positions = positions;
            _positionDetails = positionDetails;
            _deals = deals;
            _dealDetails = dealDetails;
            TargetTradeViewModelFactory = targetTradeViewModelFactory;
            _filterFactory = filterFactory;
            _followerRepository = followerRepository;
            _copyPagesNavigator = copyPagesNavigator;
            NavigationService = navigationService;
            TradeViewModelFactory = tradeViewModelFactory;
            AffectedSymbolListFactory = affectedSymbolListFactory;
        }

        public INavigationService NavigationService { get; }

        public IBlotterTradeViewModelFactory TradeViewModelFactory { get; }

        public IAffectedSymbolListViewModelFactory AffectedSymbolListFactory { get; }

        public ITargetTradeViewModelFactory TargetTradeViewModelFactory { get; }

        /// <summary>The user's time zone, in which the cards show their events' times.</summary>
        public IUserTimeService UserTime { get; }

        /// <summary>The blotter's filter, where the user picks the events (and the symbols of signals) shown.</summary>
        public FilterEventsViewModel CreateFilter() => _filterFactory.Create();

        /// <summary>The "Show position" button of a trade card: it opens the position while it is open; a closed one has none.</summary>
        public PositionActionViewModel ShowPosition(long positionId)
        {
            var position = _positions?.Positions.FirstOrDefault(p => p.Id == positionId);
            return new PositionActionViewModel("Show position", position == null ? (Action) null : () => NavigationService.Navigate(_positionDetails(position)));
        }

        /// <summary>Opens the details of a closing deal, once the history holds it.</summary>
        public IMobileCommand ShowDeal(long dealId) => new MobileCommand(
            () => NavigationService.Navigate(_dealDetails(_deals.Items.First(d => d.Id == dealId))),
            () => _deals?.Items.Any(d => d.Id == dealId) == true);

        /// <summary>Opens the details of the user's investment, or of the strategy it copies; false when the user has no such investment.</summary>
        public bool CanShowInvestment(System.Func<IFollower, bool> match) => _followerRepository?.Followers.Any(match) == true;

        public void ShowInvestment(System.Func<IFollower, bool> match)
        {
            var follower = _followerRepository?.Followers.FirstOrDefault(match);
            if (follower != null)
                _copyPagesNavigator.ShowDetails(follower);
        }

        public void ShowStrategyProvider(long strategyProviderId)
        {
            var strategyProvider = _followerRepository?.Followers.FirstOrDefault(f => f.StrategyProvider?.Id == strategyProviderId)?.StrategyProvider;
            if (strategyProvider != null)
                _copyPagesNavigator.ShowStrategyProvider(strategyProvider);
        }

        public bool CanShowStrategyProvider(long strategyProviderId) => CanShowInvestment(f => f.StrategyProvider?.Id == strategyProviderId);

        /// <summary>An event's time in the user's time zone (on the phone's clock without one).</summary>
        public string FormatTime(DateTime utc) => (UserTime?.UtcToUserTime(utc) ?? DateTime.SpecifyKind(utc, DateTimeKind.Utc).ToLocalTime()).ToString("HH:mm dd.MM.yyyy", CultureInfo.InvariantCulture);

        public static string Amount(decimal amount, string currency, int digits) =>
            amount.ToString("N" + Math.Max(0, digits), CultureInfo.InvariantCulture) + (string.IsNullOrEmpty(currency) ? "" : " " + currency);

        public static string Price(double? price) => price?.ToString("0.#####", CultureInfo.InvariantCulture) ?? "-";

        /// <summary>The account a card names: its login number.</summary>
        public static string Account(ICIdTraderAccount account) => account?.TraderLogin.ToString(CultureInfo.InvariantCulture);

        public static EnvironmentType Environment(ICIdTraderAccount account) => account?.IsLive == true ? EnvironmentType.Live : EnvironmentType.Demo;
    }
}
