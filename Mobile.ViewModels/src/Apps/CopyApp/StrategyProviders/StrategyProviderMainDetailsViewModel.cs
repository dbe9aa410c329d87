/*
 * Adapts one strategy for display. Each property reads the strategy or its details on demand, so
 * nothing is cached, and an Updated event from the strategy re-raises every property at once.
 * Dispose unhooks that event.
 */
using System;
using Common.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
    /// <summary>A strategy's name, account kind, minimum investment and fees, as the lists and cards show them.</summary>
    public interface IStrategyProviderMainDetailsViewModel
    {
        string StrategyProviderName { get; }
        string UserNickname { get; }
        bool IsLive { get; }
        bool IsDeleted { get; }
        bool IsFree { get; }
        string DepositCurrency { get; }
        decimal Leverage { get; }
        string MinInvestment { get; }
        string MinInvestmentCurrency { get; }
        decimal? ManagementFeeInPercent { get; }
        decimal? PerformanceFeeInPercent { get; }
        string CommissionRateInUsdFormatted { get; }
        decimal ProviderAllTimeTwroi { get; }
    }

    /// <summary>Fees are rates (0.3 for 30%); a strategy without fees is free.</summary>
    public sealed class StrategyProviderMainDetailsViewModel : NotifyPropertyChangedBase, IStrategyProviderMainDetailsViewModel, IDisposable
    {
        private readonly IStrategyProvider _strategyProvider;

        public StrategyProviderMainDetailsViewModel(IStrategyProvider strategyProvider)
        {
            _strategyProvider = strategyProvider;
            _strategyProvider.Updated += OnUpdated;
        }

        /// <summary>
        /// Read afresh on each access, so the properties follow whatever details object the
        /// strategy holds now.
        /// </summary>
        private IStrategyProviderDetails Details => _strategyProvider.Details;

        public string StrategyProviderName => _strategyProvider.Name;
        public string UserNickname => Details.UserNickname;
        public bool IsLive => Details.IsLive;
        public bool IsDeleted => _strategyProvider.Status == StrategyProviderStatus.Deleted;
        /// <summary>
        /// Free only when all three charges are zero; any single non-zero charge makes it paid.
        /// </summary>
        public bool IsFree => Details.PerformanceFeePercent == 0 && Details.ManagementFeePercent == 0 && Details.CommissionRate == 0;
        public string DepositCurrency => Details.DepositCurrency;
        public decimal Leverage => Details.Leverage;
        /// <summary>
        /// Without a minimum, the text is a dash and the currency below is null, so no currency
        /// appears beside the dash.
        /// </summary>
        public string MinInvestment => Details.MinInvestment is decimal min ? CopyFormat.Money(min, Details.DepositCurrencyDigits) : "-";
        public string MinInvestmentCurrency => Details.MinInvestment == null ? null : Details.DepositCurrency;
        /// <summary>
        /// A zero management fee becomes null; otherwise the percent is turned into a rate, for
        /// example 20 becomes 0.2.
        /// </summary>
        public decimal? ManagementFeeInPercent => Details.ManagementFeePercent == 0 ? (decimal?)null : Details.ManagementFeePercent / 100m;
        /// <summary>
        /// Unlike the management fee, a zero performance fee stays 0 here rather than null.
        /// </summary>
        public decimal? PerformanceFeeInPercent => Details.PerformanceFeePercent / 100m;
        /// <summary>
        /// Null when there is no commission; otherwise money text with two decimals.
        /// </summary>
        public string CommissionRateInUsdFormatted => Details.CommissionRate == 0 ? null : CopyFormat.Money(Details.CommissionRate, 2);
        public decimal ProviderAllTimeTwroi => Details.ProviderAllTimeTwroi;

        /// <summary>
        /// An empty property name tells bindings that every property may have changed.
        /// </summary>
        private void OnUpdated() => RaisePropertyChanged(string.Empty);

        public void Dispose() => _strategyProvider.Updated -= OnUpdated;
    }
}
