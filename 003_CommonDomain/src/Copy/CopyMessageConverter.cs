/*
 * Converts between the hub's copy-trading protobuf messages and the domain's strategy providers
 * and followers, and between domain amounts, periods and times and the messages' integer
 * encodings. Money travels as a scaled long with a digit count, times as Unix milliseconds, and
 * ROI periods as an enum shifted by one. ToStrategyProvider and ToFollower are built from the
 * small helpers, and the other services here use FromMoney and ToMoney, so the scaling rule lives
 * in one place.
 */
using System;
using System.Linq;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.JavaMirror.Messages;

namespace Common.Domain.Copy
{
    /// <summary>
    /// Turns the copy-trading messages of the hub (006 JM) into the domain's strategy providers and
    /// followers, and the domain's amounts and periods into the messages' integer forms.
    /// </summary>
    public static class CopyMessageConverter
    {
        /// <summary>The money digits a message uses when it names none.</summary>
        public const int DefaultMoneyDigits = 2;

        /// <summary>
        /// Divides by ten to the power of the digits, and a digit count of zero is read as the
        /// default, so 12345 with 0 or 2 digits both give 123.45.
        /// </summary>
        public static decimal FromMoney(long value, uint moneyDigits) =>
            value / (decimal) Math.Pow(10, moneyDigits == 0 ? DefaultMoneyDigits : (int) moneyDigits);

        /// <summary>
        /// Multiplies by ten to the power of the digits and rounds halves away from zero, so 1.005
        /// with 2 digits gives 100.5, rounded to 101.
        /// </summary>
        public static long ToMoney(decimal value, int moneyDigits = DefaultMoneyDigits) =>
            (long) Math.Round(value * (decimal) Math.Pow(10, moneyDigits), MidpointRounding.AwayFromZero);

        /// <summary>
        /// ROI arrives as an integer scaled by ProtoJMRoiScale.PerRate, and dividing by it gives
        /// the rate as a decimal.
        /// </summary>
        public static decimal FromRoi(long value) => value / ProtoJMRoiScale.PerRate;

        /// <summary>
        /// The protobuf enum sits one above the domain enum, so domain value 0 maps to protobuf
        /// value 1. FromProto undoes the shift, so both enums have to keep the same order.
        /// </summary>
        public static ProtoTimeFrameRoi ToProto(StrategyRoiPeriod period) => (ProtoTimeFrameRoi) ((int) period + 1);

        public static StrategyRoiPeriod FromProto(ProtoTimeFrameRoi period) => (StrategyRoiPeriod) ((int) period - 1);

        /// <summary>
        /// Reads milliseconds since the Unix epoch and returns a UTC DateTime, so 0 gives the epoch
        /// itself.
        /// </summary>
        public static DateTime FromTimestamp(long milliseconds) => DateTimeOffset.FromUnixTimeMilliseconds(milliseconds).UtcDateTime;

        /// <summary>
        /// SpecifyKind relabels the value as UTC without shifting it, so a local time passed here
        /// is sent as if it were already UTC.
        /// </summary>
        public static long ToTimestamp(DateTime utc) => new DateTimeOffset(DateTime.SpecifyKind(utc, DateTimeKind.Utc)).ToUnixTimeMilliseconds();

        public static StrategyProvider ToStrategyProvider(ProtoJMStrategyProvider message)
        {
            // One digit count from the message scales every money field of the provider.
            var digits = message.MoneyDigits;
            // Fields are passed by position, so their order must match the StrategyProviderDetails
            // constructor. Deposit currency digits of zero fall back to the default, and leverage
            // arrives in hundredths, so 10000 becomes 100. The ShouldSerialize checks tell whether
            // an optional field was set, which leaves the minimum investments null rather than
            // zero when they are absent. Any privacy value except NO_LIMITS becomes InviteLink.
            var details = new StrategyProviderDetails(
                FromMoney(message.Balance, digits),
                message.CommissionRate,
                message.DepositCurrency,
                message.DepositCurrencyDigits == 0 ? DefaultMoneyDigits : (int) message.DepositCurrencyDigits,
                message.Description,
                message.LeverageInCents / 100m,
                message.Live,
                message.LiveOnly,
                message.TraderLogin,
                message.PlantId,
                message.Environment,
                message.ManagementFee,
                message.ShouldSerializeMinInvestment() ? FromMoney(message.MinInvestment, digits) : (decimal?) null,
                message.ShouldSerializeMinInvestmentInUsd() ? FromMoney(message.MinInvestmentInUsd, digits) : (decimal?) null,
                FromMoney(message.MirroringFundsInUsd, digits),
                message.PerformanceFee,
                FromTimestamp(message.TraderRegistrationTimestamp),
                FromTimestamp(message.UtcCreateTimestamp),
                message.PeriodTWRoi.Select(p => new PeriodTWRoi(FromProto(p.TimeFrameRoi), FromRoi(p.Roi))).ToList(),
                message.UserNickname,
                ToPlantStatus(message.PlantStatus),
                message.PrivacySettings == ProtoJMPrivacySettings.NO_LIMITS ? PrivacySettings.NoLimits : PrivacySettings.InviteLink,
                message.HideOpenPositions ? JMVisibility.ToOwner : JMVisibility.ToAll);
            // ToStatus derives the status from several flags instead of copying one field.
            return new StrategyProvider(message.StrategyProviderId, message.StrategyProviderName, ToStatus(message), details);
        }

        /// <summary>
        /// The checks run in priority order. A deleted provider reads as Deleted even when it is
        /// also disabled or stopped, and a disabled one reads as Disabled whatever its status.
        /// </summary>
        private static StrategyProviderStatus ToStatus(ProtoJMStrategyProvider message)
        {
            if (message.Deleted)
                return StrategyProviderStatus.Deleted;
            if (message.Disabled)
                return StrategyProviderStatus.Disabled;
            // Every status other than PROVIDER_STOPPED counts as Started.
            return message.Status == ProtoJMProviderStatus.PROVIDER_STOPPED ? StrategyProviderStatus.Stopped : StrategyProviderStatus.Started;
        }

        /// <summary>
        /// Unset or unrecognised statuses map to Unknown rather than throwing.
        /// </summary>
        public static PlantStatus ToPlantStatus(ProtoCHPlantStatus status) => status switch
        {
            ProtoCHPlantStatus.PLANT_STATUS_FULL => PlantStatus.Full,
            ProtoCHPlantStatus.PLANT_STATUS_ISOLATED => PlantStatus.Isolated,
            ProtoCHPlantStatus.PLANT_STATUS_DEMO => PlantStatus.Demo,
            ProtoCHPlantStatus.PLANT_STATUS_GUEST => PlantStatus.Guest,
            _ => PlantStatus.Unknown
        };

        /// <summary>
        /// The caller supplies the strategy provider, resolved from the message's
        /// StrategyProviderId. The equity threshold is null when the field is not set, and any
        /// follower status other than FOLLOWING_STOPPED counts as Started.
        /// </summary>
        public static Follower ToFollower(ProtoJMFollower message, IStrategyProvider strategyProvider) =>
            new Follower(message.StrategyFollowerId, message.PlantId, message.TraderLogin, message.Environment, message.CollateralOver,
                message.ShouldSerializeAccountSlEquityThreshold() ? FromMoney(message.AccountSlEquityThreshold, message.MoneyDigits) : (decimal?) null,
                message.FollowerStatus == ProtoCHStrategyFollowerStatus.FOLLOWING_STOPPED ? FollowerStatus.Stopped : FollowerStatus.Started,
                FromTimestamp(message.StartCopingTimestamp), message.SendOwnStatement, strategyProvider);
    }
}
