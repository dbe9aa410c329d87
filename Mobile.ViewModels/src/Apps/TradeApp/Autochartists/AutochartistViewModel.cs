/*
 * Turns a chart pattern from the Autochartist service into display strings and rounded scores. A
 * missing value yields null throughout rather than a placeholder. Prices use invariant formatting
 * with up to five decimals. The pattern time is moved into the user's time when an offset service
 * is given, and is otherwise shown in UTC. The pattern's interval in minutes maps onto the app's
 * time frames. The image view model starts from the pattern's URL; its bytes are set later by
 * whoever loads them.
 */
using System;
using System.Globalization;
using Common.Domain.Autochartist;
using Common.Domain.TrendBars;
using Common.Domain.User;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists
{
    /// <summary>The chart pattern an image shows; Image stays null until the image is loaded.</summary>
    public sealed class AutochartistImageViewModel
    {
        public AutochartistImageViewModel(string url)
        {
            Url = url;
        }

        public string Url { get; }

        public byte[] Image { get; set; }
    }

    /// <summary>
    /// A chart pattern found by Autochartist, in the texts and 0..100 scores the pattern screens
    /// show; a score the service did not give stays null (shown as n/a).
    /// </summary>
    public sealed class AutochartistViewModel
    {
        private readonly IUserTimeOffsetService _userTime;

        /// <summary>
        /// userTime is optional; without it IdentifiedTimeString shows the UTC end time unchanged.
        /// </summary>
        public AutochartistViewModel(IAutochartist autochartist, IUserTimeOffsetService userTime = null)
        {
            Autochartist = autochartist;
            _userTime = userTime;
            ImageViewModel = new AutochartistImageViewModel(autochartist.Url);
        }

        public IAutochartist Autochartist { get; }

        public AutochartistImageViewModel ImageViewModel { get; }

        public int? Direction => Autochartist.Direction;

        /// <summary>
        /// Any direction that is not positive, zero included, reads as "Down"; only a missing
        /// direction gives null.
        /// </summary>
        public string DirectionString => Autochartist.Direction == null ? null : Autochartist.Direction > 0 ? "Up" : "Down";

        public string IdentifiedTimeString => Autochartist.UtcPatternEndTime == null ? null
            : (_userTime?.UtcToUserTime(Autochartist.UtcPatternEndTime.Value) ?? Autochartist.UtcPatternEndTime.Value).ToString("HH:mm dd.MM.yyyy");

        public string PatternString => Autochartist.Pattern;

        public string TrendChangeString => Autochartist.TrendChange;

        /// <summary>
        /// The bar count is appended as is, for example a length of 12 gives "12 candles".
        /// </summary>
        public string LengthString => Autochartist.Length == null ? null : Autochartist.Length + " candles";

        /// <summary>
        /// Format keeps at most five decimals and drops trailing zeros, for example 1.2345678
        /// becomes "1.23457" and 1.50000 becomes "1.5".
        /// </summary>
        public string PredictionPriceFromString => Format(Autochartist.PredictionPriceFrom);

        public string ResistanceLevelString => Format(Autochartist.ResistanceLevel);

        /// <summary>
        /// Targets may be absent as a whole; then every target string is null.
        /// </summary>
        public string Target3String => Format(Autochartist.Targets?.Target3);
        public string Target5String => Format(Autochartist.Targets?.Target5);
        public string Target6String => Format(Autochartist.Targets?.Target6);
        public string Target7String => Format(Autochartist.Targets?.Target7);
        public string Target10String => Format(Autochartist.Targets?.Target10);
        public string Target12String => Format(Autochartist.Targets?.Target12);
        public string Target16String => Format(Autochartist.Targets?.Target16);

        /// <summary>The price the pattern points to.</summary>
        public string Target => PredictionPriceFromString ?? ResistanceLevelString;

        /// <summary>The chart period the pattern was found on (its interval is in minutes).</summary>
        public TimeFrame? TimeFrame => ToTimeFrame(Autochartist.Interval);

        public bool IsFibonacciAutochartist => Autochartist.Type == AutochartistType.Fibonacci;

        public bool IsKeyLevelAutochartist => Autochartist.Type == AutochartistType.KeyLevel;

        /// <summary>
        /// These five scores are passed through as given; only the three double-valued ones below
        /// go through Score.
        /// </summary>
        public int? InitialTrend => Autochartist.InitialTrend;
        public int? Uniformity => Autochartist.Uniformity;
        public int? Breakout => Autochartist.Breakout;
        public int? Quality => Autochartist.Quality;
        public int? Clarity => Autochartist.Clarity;
        public int? VolumeIncrease => Score(Autochartist.VolumeIncrease);
        public int? TimeSymmetry => Score(Autochartist.TimeSymmetry);
        public int? PriceSymmetry => Score(Autochartist.PriceSymmetry);

        /// <summary>
        /// Only the five intervals listed map to a time frame. Any other value, for example 5 or
        /// 120, gives null.
        /// </summary>
        public static TimeFrame? ToTimeFrame(int intervalMinutes) => intervalMinutes switch
        {
            15 => Common.Domain.TrendBars.TimeFrame.Minute15,
            30 => Common.Domain.TrendBars.TimeFrame.Minute30,
            60 => Common.Domain.TrendBars.TimeFrame.Hour,
            240 => Common.Domain.TrendBars.TimeFrame.Hour4,
            1440 => Common.Domain.TrendBars.TimeFrame.Daily,
            _ => null
        };

        /// <summary>
        /// Math.Round rounds halves to even, so 72.5 becomes 72 and 73.5 becomes 74.
        /// </summary>
        private static int? Score(double? value) => value == null ? (int?)null : (int)Math.Round(value.Value);

        private static string Format(double? value) => value?.ToString("0.#####", CultureInfo.InvariantCulture);
    }
}
