/*
 * Card view models for copy-trading events: the user's own strategies, strategies the user invests
 * in, fees paid and received, and investors' moves on the user's strategy. Each card formats
 * account, environment and amounts through the static helpers of BlotterItemContext. Each wires
 * its details command to the context's strategy or investment navigation, passing a second
 * delegate that asks the matching Can method. Content view models format everything once in their
 * constructors, while the fee cards format on each property read from the item. One follower card
 * class serves five event kinds by implementing each kind's interface and returning the single
 * moved amount under every name.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.Blotter.Events;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>What a card of the user's own strategy shows.</summary>
    public sealed class CopyStrategyContentViewModel
    {
        /// <summary>
        /// The formatted strings are computed once here, not on each read.
        /// </summary>
        public CopyStrategyContentViewModel(ICopyStrategyEventInfo info)
        {
            Account = BlotterItemContext.Account(info.CIdTraderAccount);
            EnvironmentType = BlotterItemContext.Environment(info.CIdTraderAccount);
            AllTimeTwroiRate = info.AllTimeTwroiRate;
            Rois = info.Rois;
            ManagementFeeInPercent = info.ManagementFeeInPercent;
            PerformanceFeeInPercent = info.PerformanceFeeInPercent;
            // A missing minimum shows as "-"; otherwise it is formatted in the deposit currency
            // with two digits.
            MinInvestment = info.MinInvestment == null ? "-" : BlotterItemContext.Amount(info.MinInvestment.Value, info.DepositCurrency, 2);
            // The volume fee is always formatted as USD with two digits and then suffixed: a fee
            // of 25 gives the helper's text for 25 USD followed by " / 1M". A missing fee shows as
            // "-".
            VolumeFee = info.VolumeFee == null ? "-" : BlotterItemContext.Amount(info.VolumeFee.Value, "USD", 2) + " / 1M";
        }

        public string Account { get; }
        public EnvironmentType EnvironmentType { get; }
        public decimal AllTimeTwroiRate { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public decimal? ManagementFeeInPercent { get; }
        public decimal? PerformanceFeeInPercent { get; }
        public string MinInvestment { get; }
        public string VolumeFee { get; }
    }

    public interface ICopyStrategyItemViewModel : IBlotterCardViewModel
    {
        CopyStrategyContentViewModel ContentViewModel { get; }
        string ShowDetailsText { get; }
        IMobileCommand ShowDetailsCommand { get; }
    }

    /// <summary>An event of the user's own strategy (created, changed, started, stopped, removed).</summary>
    public sealed class CopyStrategyItemViewModel : BlotterCardViewModel<IBlotterItem>, ICopyStrategyItemViewModel
    {
        /// <summary>
        /// Set by the factory for each event kind, so one class serves all five strategy events.
        /// </summary>
        private readonly string _title;

        public CopyStrategyItemViewModel(IBlotterItem item, ICopyStrategyEventInfo info, string title, BlotterItemContext context) : base(item, context)
        {
            _title = title;
            ContentViewModel = new CopyStrategyContentViewModel(info);
            // Both delegates capture the provider id; the second asks the context whether that
            // provider can be shown.
            ShowDetailsCommand = new MobileCommand(() => context.ShowStrategyProvider(info.StrategyProviderId),
                () => context.CanShowStrategyProvider(info.StrategyProviderId));
        }

        public override string Title => _title;
        public CopyStrategyContentViewModel ContentViewModel { get; }
        public string ShowDetailsText => "Show strategy";
        public IMobileCommand ShowDetailsCommand { get; }
    }

    /// <summary>What a card of a strategy the user copies shows.</summary>
    public sealed class CopyFollowingContentViewModel
    {
        public CopyFollowingContentViewModel(ICopyInvestmentEventInfo info)
        {
            StrategyProviderName = info.StrategyProviderName;
            CopyTradingAccount = BlotterItemContext.Account(info.SubTraderAccount);
            EnvironmentType = BlotterItemContext.Environment(info.SubTraderAccount);
            // The digits default to 2 when the event gives none.
            CurrentInvestment = BlotterItemContext.Amount(info.Amount, info.DepositCurrency, info.DepositCurrencyDigits ?? 2);
            AllTimeTwroiRate = info.AllTimeTwroiRate;
            Rois = info.Rois;
        }

        public string StrategyProviderName { get; }
        public string CopyTradingAccount { get; }
        public EnvironmentType EnvironmentType { get; }
        public string CurrentInvestment { get; }
        public decimal AllTimeTwroiRate { get; }
        public IReadOnlyList<Roi> Rois { get; }
    }

    public interface ICopyFollowingViewModel : IBlotterCardViewModel
    {
        CopyFollowingContentViewModel ContentViewModel { get; }
        bool IsChartVisible { get; }
        string ShowDetailsText { get; }
        IMobileCommand ShowDetailsCommand { get; }
    }

    /// <summary>An event of the user's investment in a strategy; the chart shows while the strategy has returns.</summary>
    public sealed class CopyFollowingViewModel : BlotterCardViewModel<IBlotterItem>, ICopyFollowingViewModel
    {
        private readonly string _title;

        public CopyFollowingViewModel(IBlotterItem item, ICopyInvestmentEventInfo info, string title, BlotterItemContext context) : base(item, context)
        {
            _title = title;
            ContentViewModel = new CopyFollowingContentViewModel(info);
            // The context gets a predicate rather than an id: it matches the investment whose Id
            // equals the event's follower id.
            ShowDetailsCommand = new MobileCommand(() => context.ShowInvestment(f => f.Id == info.FollowerId),
                () => context.CanShowInvestment(f => f.Id == info.FollowerId));
        }

        public override string Title => _title;
        public CopyFollowingContentViewModel ContentViewModel { get; }
        /// <summary>
        /// A null Rois list makes the lifted comparison false, so the chart hides for both a null
        /// and an empty list.
        /// </summary>
        public bool IsChartVisible => ContentViewModel.Rois?.Count > 0;
        public string ShowDetailsText => "Show investment";
        public IMobileCommand ShowDetailsCommand { get; }
    }

    public interface ICopyPaidCommissionsBlotterItemViewModel : IBlotterCardViewModel
    {
        string Account { get; }
        EnvironmentType EnvironmentType { get; }
        string Description { get; }
        string CurrentBalance { get; }
        string ManagementFee { get; }
        string PerformanceFee { get; }
        string PaidAmount { get; }
        string TransactionIds { get; }
        string ShowDetailsText { get; }
        IMobileCommand NavigateToInvestmentCommand { get; }
    }

    /// <summary>Fees the user's investment paid to the strategy it copies.</summary>
    public sealed class CopyPaidCommissionsBlotterItemViewModel : BlotterCardViewModel<ICopyPaidCommissionsBlotterItem>, ICopyPaidCommissionsBlotterItemViewModel
    {
        public CopyPaidCommissionsBlotterItemViewModel(ICopyPaidCommissionsBlotterItem item, BlotterItemContext context) : base(item, context)
        {
            NavigateToInvestmentCommand = new MobileCommand(() => context.ShowInvestment(f => f.Id == item.FollowerId),
                () => context.CanShowInvestment(f => f.Id == item.FollowerId));
        }

        /// <summary>
        /// Formats in the event's currency with the sub-trader account's digits, or 2 when that
        /// account is null; for example, 12.345 with no account is formatted to two digits.
        /// </summary>
        private string Amount(decimal amount) => BlotterItemContext.Amount(amount, Data.Currency, Data.SubTraderAccount?.DepositCurrencyDigits ?? 2);

        public override string Title => "Fees paid";
        /// <summary>
        /// Read from Data on every access, not cached.
        /// </summary>
        public string Account => BlotterItemContext.Account(Data.SubTraderAccount);
        public EnvironmentType EnvironmentType => BlotterItemContext.Environment(Data.SubTraderAccount);
        public string Description => "Fees paid to " + Data.StrategyProviderName;
        public string CurrentBalance => Amount(Data.CurrentBalance);
        public string ManagementFee => Amount(Data.ManagementFee);
        public string PerformanceFee => Amount(Data.PerformanceFee);
        public string PaidAmount => Amount(Data.PaidAmount);
        public string TransactionIds => Data.TransactionIds;
        public string ShowDetailsText => "Show investment";
        public IMobileCommand NavigateToInvestmentCommand { get; }
    }

    public interface ICopyReceivedCommissionsBlotterItemViewModel : IBlotterCardViewModel
    {
        string Account { get; }
        EnvironmentType EnvironmentType { get; }
        string Description { get; }
        string CurrentBalance { get; }
        string ManagementFee { get; }
        string PerformanceFee { get; }
        string VolumeFee { get; }
        string ReceivedAmount { get; }
        string TransactionId { get; }
        IMobileCommand NavigateToStrategyCommand { get; }
    }

    /// <summary>Fees the user's strategy received from its investors.</summary>
    public sealed class CopyReceivedCommissionsBlotterItemViewModel : BlotterCardViewModel<ICopyReceivedCommissionsBlotterItem>, ICopyReceivedCommissionsBlotterItemViewModel
    {
        public CopyReceivedCommissionsBlotterItemViewModel(ICopyReceivedCommissionsBlotterItem item, BlotterItemContext context) : base(item, context)
        {
            NavigateToStrategyCommand = new MobileCommand(() => context.ShowStrategyProvider(item.StrategyProviderId),
                () => context.CanShowStrategyProvider(item.StrategyProviderId));
        }

        /// <summary>
        /// Same rule as the paid card: event currency, account digits, or 2 without an account.
        /// </summary>
        private string Amount(decimal amount) => BlotterItemContext.Amount(amount, Data.Currency, Data.SubTraderAccount?.DepositCurrencyDigits ?? 2);

        public override string Title => "Fees received";
        public string Account => BlotterItemContext.Account(Data.SubTraderAccount);
        public EnvironmentType EnvironmentType => BlotterItemContext.Environment(Data.SubTraderAccount);
        public string Description => "Fees received by " + Data.StrategyProviderName;
        public string CurrentBalance => Amount(Data.CurrentBalance);
        public string ManagementFee => Amount(Data.ManagementFee);
        public string PerformanceFee => Amount(Data.PerformanceFee);
        public string VolumeFee => Amount(Data.VolumeFee);
        public string ReceivedAmount => Amount(Data.ReceivedAmount);
        public string TransactionId => Data.TransactionId;
        public IMobileCommand NavigateToStrategyCommand { get; }
    }

    /// <summary>An investor's event on the user's strategy.</summary>
    public interface ICopyFollowerItemViewModel : IBlotterCardViewModel
    {
        EnvironmentType EnvironmentType { get; }
        EnvironmentType FollowerEnvironmentType { get; }
        string InvestorNickname { get; }
        string TotalLiveInvestedFunds { get; }
        decimal AllTimeTwroiRate { get; }
        IReadOnlyList<Roi> Rois { get; }
        IMobileCommand ShowDetailsCommand { get; }
    }

    /// <summary>
    /// Each event kind's view binds its own interface, and CopyFollowerItemViewModel implements all
    /// of them.
    /// </summary>
    public interface ICopyFollowerStartedCreatedCopyingItemViewModel : ICopyFollowerItemViewModel
    {
        string InvestmentAmount { get; }
    }

    public interface ICopyFollowerStoppedCopyingItemViewModel : ICopyFollowerItemViewModel
    {
    }

    public interface ICopyFollowerAddedFundsItemViewModel : ICopyFollowerItemViewModel
    {
        string AdditionalInvestment { get; }
    }

    public interface ICopyFollowerWithdrewFundsItemViewModel : ICopyFollowerItemViewModel
    {
        string WithdrawalAmount { get; }
    }

    /// <summary>
    /// An investor started, stopped, added to or took from an investment in the user's strategy;
    /// Amount is the sum the event moved (none for a stop).
    /// </summary>
    public sealed class CopyFollowerItemViewModel : BlotterCardViewModel<IBlotterItem>, ICopyFollowerStartedCreatedCopyingItemViewModel,
        ICopyFollowerStoppedCopyingItemViewModel, ICopyFollowerAddedFundsItemViewModel, ICopyFollowerWithdrewFundsItemViewModel
    {
        private readonly string _title;
        /// <summary>
        /// The sum the event moved, already formatted; null when the event moved none.
        /// </summary>
        private readonly string _amount;

        public CopyFollowerItemViewModel(IBlotterItem item, string title, ICIdTraderAccount account, EnvironmentType followerEnvironmentType,
            string investorNickname, decimal totalLiveInvestedFunds, decimal? amount, string currency, int digits, decimal allTimeTwroiRate,
            IReadOnlyList<Roi> rois, long strategyProviderId, BlotterItemContext context) : base(item, context)
        {
            _title = title;
            // The environment comes from the user's trader account, while the investor's
            // environment is passed in separately.
            EnvironmentType = BlotterItemContext.Environment(account);
            FollowerEnvironmentType = followerEnvironmentType;
            InvestorNickname = investorNickname;
            // Total funds and the moved amount share the same currency and digits.
            TotalLiveInvestedFunds = BlotterItemContext.Amount(totalLiveInvestedFunds, currency, digits);
            // A null amount stays null instead of formatting as zero, so a stop card shows no sum.
            _amount = amount == null ? null : BlotterItemContext.Amount(amount.Value, currency, digits);
            AllTimeTwroiRate = allTimeTwroiRate;
            Rois = rois;
            ShowDetailsCommand = new MobileCommand(() => context.ShowStrategyProvider(strategyProviderId), () => context.CanShowStrategyProvider(strategyProviderId));
        }

        public override string Title => _title;
        public EnvironmentType EnvironmentType { get; }
        public EnvironmentType FollowerEnvironmentType { get; }
        public string InvestorNickname { get; }
        public string TotalLiveInvestedFunds { get; }
        public decimal AllTimeTwroiRate { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public IMobileCommand ShowDetailsCommand { get; }
        /// <summary>
        /// All three names return the same value; which one is read depends on the interface the
        /// view binds.
        /// </summary>
        public string InvestmentAmount => _amount;
        public string AdditionalInvestment => _amount;
        public string WithdrawalAmount => _amount;
    }
}
