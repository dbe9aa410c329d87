/*
 * Labels for the options of the strategy list's filter drop-downs. Each converter maps one filter
 * enum to the text its row shows, and the default arm covers the no-filter value and any value not
 * listed.
 */
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders.Filter.Options;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>The options of the strategy list's filter drop-downs, as their rows show them.</summary>
    public sealed class StrategyProviderAccountTypeToStringConverter : ValueConverter<StrategyProviderAccountType, string>
    {
        public static readonly StrategyProviderAccountTypeToStringConverter Instance = new StrategyProviderAccountTypeToStringConverter();

        /// <summary>
        /// Demo and Live use localized strings; every other value shows the fixed text "All".
        /// </summary>
        protected override string TypedConvert(StrategyProviderAccountType value, object parameter) => value switch
        {
            StrategyProviderAccountType.Demo => LocalizedStrings.MobileStrings.Demo,
            StrategyProviderAccountType.Live => LocalizedStrings.MobileStrings.Live,
            _ => "All"
        };
    }

    public sealed class StrategyAgeToStringConverter : ValueConverter<StrategyAge, string>
    {
        public static readonly StrategyAgeToStringConverter Instance = new StrategyAgeToStringConverter();

        /// <summary>
        /// Each age threshold becomes a "More than" phrase; any other value shows "Any".
        /// </summary>
        protected override string TypedConvert(StrategyAge value, object parameter) => value switch
        {
            StrategyAge.MoreThanOneWeek => "More than 1 week",
            StrategyAge.MoreThanOneMonth => "More than 1 month",
            StrategyAge.MoreThanThreeMonths => "More than 3 months",
            StrategyAge.MoreThanSixMonths => "More than 6 months",
            StrategyAge.MoreThanOneYear => "More than 1 year",
            _ => "Any"
        };
    }

    public sealed class StrategyRoiToStringConverter : ValueConverter<StrategyRoi, string>
    {
        public static readonly StrategyRoiToStringConverter Instance = new StrategyRoiToStringConverter();

        /// <summary>
        /// The member MoreThanTwentyFiveFivePercents is the option labelled 25%; any value not
        /// listed shows "Any".
        /// </summary>
        protected override string TypedConvert(StrategyRoi value, object parameter) => value switch
        {
            StrategyRoi.MoreThanZeroPercent => "More than 0%",
            StrategyRoi.MoreThanFivePercents => "More than 5%",
            StrategyRoi.MoreThanTenPercents => "More than 10%",
            StrategyRoi.MoreThanFifteenPercents => "More than 15%",
            StrategyRoi.MoreThanTwentyFiveFivePercents => "More than 25%",
            StrategyRoi.MoreThanFiftyPercents => "More than 50%",
            _ => "Any"
        };
    }

    public sealed class StrategyRoiPeriodToStringConverter : ValueConverter<StrategyRoiPeriod, string>
    {
        public static readonly StrategyRoiPeriodToStringConverter Instance = new StrategyRoiPeriodToStringConverter();

        /// <summary>
        /// Each period is a fixed span label; any other value shows "All time".
        /// </summary>
        protected override string TypedConvert(StrategyRoiPeriod value, object parameter) => value switch
        {
            StrategyRoiPeriod.OneDay => "1 day",
            StrategyRoiPeriod.OneWeek => "1 week",
            StrategyRoiPeriod.OneMonth => "1 month",
            StrategyRoiPeriod.ThreeMonths => "3 months",
            StrategyRoiPeriod.SixMonths => "6 months",
            StrategyRoiPeriod.OneYear => "1 year",
            _ => "All time"
        };
    }

    public sealed class StrategyFollowersAmountToStringConverter : ValueConverter<StrategyFollowersAmount, string>
    {
        public static readonly StrategyFollowersAmountToStringConverter Instance = new StrategyFollowersAmountToStringConverter();

        /// <summary>
        /// The From thresholds show as a lower bound with a plus sign, so FromTen is "10+"; any
        /// other value shows "Any".
        /// </summary>
        protected override string TypedConvert(StrategyFollowersAmount value, object parameter) => value switch
        {
            StrategyFollowersAmount.FromTen => "10+",
            StrategyFollowersAmount.FromFifty => "50+",
            StrategyFollowersAmount.FromOneHundred => "100+",
            StrategyFollowersAmount.FromTwoHundredAndFifty => "250+",
            StrategyFollowersAmount.FromFiveHundred => "500+",
            _ => "Any"
        };
    }

    public sealed class StrategyFundsInManagementToStringConverter : ValueConverter<StrategyFundsInManagement, string>
    {
        public static readonly StrategyFundsInManagementToStringConverter Instance = new StrategyFundsInManagementToStringConverter();

        /// <summary>
        /// Fund thresholds are abbreviated with K for thousands and M for millions, so
        /// FromFiftyThousand is "50K+"; any other value shows "Any".
        /// </summary>
        protected override string TypedConvert(StrategyFundsInManagement value, object parameter) => value switch
        {
            StrategyFundsInManagement.FromOneThousand => "1K+",
            StrategyFundsInManagement.FromTenThousand => "10K+",
            StrategyFundsInManagement.FromFiftyThousand => "50K+",
            StrategyFundsInManagement.FromOneHundredThousand => "100K+",
            StrategyFundsInManagement.FromFiveHundredThousand => "500K+",
            StrategyFundsInManagement.FromOneMillion => "1M+",
            _ => "Any"
        };
    }
}
