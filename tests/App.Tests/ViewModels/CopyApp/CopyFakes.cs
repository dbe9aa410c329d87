/*
 * Test doubles for the copy-app view models. Each double records the requests it gets and answers
 * with a result a test can set, returning completed tasks so awaited calls finish at once.
 * CopyData builds fake accounts, strategies and followers with fixed values that the tests'
 * expected texts rely on.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using App.Tests.Domain.Sessions;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Copy.Followers.CopyingManagement;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.FundsManagement;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Repositories.Collections;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.CopyApp.Copying;
using Mobile.ViewModels.Services.Navigation;

namespace App.Tests.ViewModels.CopyApp
{
    /// <summary>Test doubles of the copy domain services: they record the requests and answer as set.</summary>
    internal sealed class RecordingNavigation : INavigationService
    {
        /// <summary>
        /// Shown records every navigation target; BackCount counts GoBack calls, which the tests
        /// use to tell that a page closed.
        /// </summary>
        public readonly List<object> Shown = new List<object>();
        public int BackCount;

        public void Navigate(object viewModel) => Shown.Add(viewModel);
        public void GoBack() => BackCount++;
    }

    /// <summary>
    /// Records start and stop requests. The equity stop loss passed to start is not kept, and
    /// restart returns the default result.
    /// </summary>
    internal sealed class RecordingCopyingManagement : ICopyingManagementService
    {
        public readonly List<(IStrategyProvider Provider, decimal Deposit, ICIdTraderAccount Account)> Starts = new();
        public readonly List<IFollower> Stops = new();
        /// <summary>
        /// The result every start returns; a test may replace it.
        /// </summary>
        public StartCopyingResult StartResult = new StartCopyingResult(42);

        public Task<StartCopyingResult> StartCopyingAsync(IStrategyProvider strategyProvider, decimal deposit, decimal equityStopLossValue,
            ICIdTraderAccount cIdTraderAccount, IPublicCancellationToken cancellationToken)
        {
            Starts.Add((strategyProvider, deposit, cIdTraderAccount));
            return Task.FromResult(StartResult);
        }

        public Task<bool> StopCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken)
        {
            Stops.Add(follower);
            return Task.FromResult(true);
        }

        public Task<RestartCopyingResult> RestartCopyingAsync(IFollower follower, ICIdTraderAccount cIdTraderAccount, decimal equityStopLoss,
            IPublicCancellationToken cancellationToken) => Task.FromResult(default(RestartCopyingResult));
    }

    /// <summary>
    /// Records added and removed amounts and returns the results set on its fields. The
    /// deactivation check always answers DeactivationRequired.
    /// </summary>
    internal sealed class RecordingFundsManagement : IFollowerFundsManagementService
    {
        public readonly List<decimal> Added = new();
        public readonly List<decimal> Removed = new();
        public DepositInvestmentResult AddResult = DepositInvestmentResult.Success;
        public WithdrawInvestmentResult RemoveResult = WithdrawInvestmentResult.Success;
        public bool DeactivationRequired;

        /// <summary>
        /// Always ready; the ready-changed event ignores subscriptions, and the event object is
        /// null.
        /// </summary>
        public bool IsReady => true;
        public event System.Action IsReadyChanged { add { } remove { } }
        public Common.Domain.Application.Events.IEvent<Common.Domain.Application.Ready.IIsReadyChangedListener> IsReadyChangedEvent => null;

        public Task<bool> CalculateEquityStopLossDeactivationRequiredAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken) =>
            Task.FromResult(DeactivationRequired);

        public Task<DepositInvestmentResult> AddFundsAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
        {
            Added.Add(amount);
            return Task.FromResult(AddResult);
        }

        public Task<WithdrawInvestmentResult> RemoveFundsAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
        {
            Removed.Add(amount);
            return Task.FromResult(RemoveResult);
        }
    }

    /// <summary>
    /// Each account yields two selector items, a broker item and then a parent-account item;
    /// ItemsChanged is never raised.
    /// </summary>
    internal sealed class AccountItems : ICopyAccountSelectorItemsRepository
    {
        public AccountItems(params ICIdTraderAccount[] accounts)
        {
            foreach (var account in accounts)
            {
                Items.Add(new BrokerAccountSelectorItem(account));
                Items.Add(new ParentAccountItem(account));
            }
        }

        public IRepositoryItemsCollection<IAccountSelectorItem> Items { get; } = new RepositoryItemsCollection<IAccountSelectorItem>();
        public event System.Action ItemsChanged { add { } remove { } }
        public void Dispose() { }
    }

    /// <summary>
    /// A settable value source: every assignment raises Invalidated, even when the value is
    /// unchanged. InvalidatedEvent is null, so only the plain event notifies.
    /// </summary>
    internal sealed class Variable<T> : IValueSource<T>
    {
        private T _value;

        public Variable(T value) => _value = value;

        public T Value
        {
            get => _value;
            set
            {
                _value = value;
                Invalidated?.Invoke();
            }
        }

        public event System.Action Invalidated;
        public Common.Domain.Application.Events.IEvent<IInvalidatedEventListener> InvalidatedEvent => null;
    }

    internal static class CopyData
    {
        /// <summary>
        /// The login is used as both the cTrader account id and the trader login; the balance is
        /// stored as a nullable decimal, in EUR with two digits.
        /// </summary>
        public static ICIdTraderAccount Account(long login, decimal balance) => Fake.Of<ICIdTraderAccount>(new Dictionary<string, object>
        {
            ["CtidTraderAccountId"] = login, ["TraderLogin"] = login, ["Balance"] = (decimal?)balance, ["DepositCurrency"] = "EUR",
            ["DepositCurrencyDigits"] = 2, ["BrokerTitle"] = "Broker", ["IsLive"] = true
        });

        /// <summary>
        /// Strategy "Alpha" with Id 7, started by default, with no minimum investment unless given.
        /// </summary>
        public static IStrategyProvider Strategy(decimal? minInvestment = null, StrategyProviderStatus status = StrategyProviderStatus.Started) =>
            Fake.Of<IStrategyProvider>(new Dictionary<string, object>
            {
                ["Name"] = "Alpha", ["Status"] = status, ["Id"] = 7L,
                ["Details"] = Fake.Of<IStrategyProviderDetails>(new Dictionary<string, object>
                {
                    ["MinInvestment"] = minInvestment, ["DepositCurrency"] = "EUR", ["DepositCurrencyDigits"] = 2,
                    ["PerformanceFeePercent"] = 30m, ["ManagementFeePercent"] = 2m
                })
            });

        /// <summary>
        /// Follower 11 on login 5001, started by default, with no equity stop loss unless given,
        /// copying the default strategy.
        /// </summary>
        public static IFollower Follower(FollowerStatus status = FollowerStatus.Started, decimal? equityStopLoss = null) =>
            Fake.Of<IFollower>(new Dictionary<string, object>
            {
                ["Id"] = 11L, ["TraderLogin"] = 5001L, ["FollowerStatus"] = status, ["EquityStopLossThreshold"] = equityStopLoss,
                ["StrategyProvider"] = Strategy()
            });

        /// <summary>
        /// Three value sources holding 2, "EUR" and "1,000.00".
        /// </summary>
        public static FollowerValues Values() => new FollowerValues(new Variable<int>(2), new Variable<string>("EUR"), new Variable<string>("1,000.00"));

        /// <summary>
        /// The parent check always answers true, so any account counts as the follower's parent.
        /// </summary>
        public static IParentAccountCheckingService AnyParent() =>
            Fake.Of<IParentAccountCheckingService>(new Dictionary<string, object> { ["CheckIfAccountIsParentForFollower"] = true });
    }
}
