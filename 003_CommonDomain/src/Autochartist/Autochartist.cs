/*
 * Immutable record of one Autochartist result. The constructor copies its twenty arguments
 * unchanged into get-only properties of the same names, with no validation or conversion. Nullable
 * members may be null and are stored as given.
 */
using Core.Container.Attributes;
using Core.Mapper;
using System;

namespace Common.Domain.Autochartist
{
    public class Autochartist : IAutochartist
    {
        /// <summary>
        /// Arguments are matched by position, and many share a type, such as the several int? and
        /// double? values. A swapped pair would still compile, so call sites must follow this
        /// order.
        /// </summary>
        public Autochartist(AutochartistType type, int interval, string symbolAlias,
            string url, DateTime? utcPatternEndTime, int? direction, int? length, double? volumeIncrease,
            double? predictionPriceFrom, string pattern, string trendChange, int? initialTrend, int? uniformity,
            int? breakout, int? quality, int? clarity, double? resistanceLevel, double? timeSymmetry,
            double? priceSymmetry, IFibonacciAutochartistTargets targets)
        {
            Type = type;
            Interval = interval;
            SymbolAlias = symbolAlias;
            Url = url;
            // Stored exactly as passed; nothing here converts the time or checks its DateTime
            // kind.
            UtcPatternEndTime = utcPatternEndTime;
            Direction = direction;
            Length = length;
            VolumeIncrease = volumeIncrease;
            PredictionPriceFrom = predictionPriceFrom;
            Pattern = pattern;
            TrendChange = trendChange;
            InitialTrend = initialTrend;
            Uniformity = uniformity;
            Breakout = breakout;
            Quality = quality;
            Clarity = clarity;
            ResistanceLevel = resistanceLevel;
            TimeSymmetry = timeSymmetry;
            PriceSymmetry = priceSymmetry;
            // The targets object is kept by reference, not copied, and may be null.
            Targets = targets;
        }

        public string SymbolAlias { get; }
        public int Interval { get; }
        public string Url { get; }
        public DateTime? UtcPatternEndTime { get; }
        public int? Direction { get; }
        public int? Length { get; }
        public double? VolumeIncrease { get; }
        public double? PredictionPriceFrom { get; }
        public string Pattern { get; }
        public string TrendChange { get; }
        public int? InitialTrend { get; }
        public int? Uniformity { get; }
        public int? Breakout { get; }
        public int? Quality { get; }
        public int? Clarity { get; }
        public double? ResistanceLevel { get; }
        public double? TimeSymmetry { get; }
        public double? PriceSymmetry { get; }
        public IFibonacciAutochartistTargets Targets { get; }
        public AutochartistType Type { get; }
    }
}
