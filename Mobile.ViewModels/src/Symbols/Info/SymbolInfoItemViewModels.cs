/*
 * Turns a symbol's domain data into fixed display rows for its details screen: named properties,
 * dynamic leverage tiers, weekly trading sessions, holidays and futures dates. Each class does all
 * its work in its constructor, formatting numbers, week offsets and UTC times, and afterwards only
 * exposes the results. The session and holiday rows decide once, at construction, whether they
 * cover the moment passed in, and a later change of time does not update them.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Symbols.TradingSessions;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>A named value of a symbol's details ("Digits: 5").</summary>
    public interface ISymbolPropertyViewModel
    {
        IValueViewModel<string> Header { get; }

        IValueViewModel<string> ValueSource { get; }
    }

    public sealed class SymbolPropertyViewModel : ISymbolPropertyViewModel
    {
        public SymbolPropertyViewModel(string name, string value)
        {
            Header = new ValueViewModel<string>(name);
            ValueSource = new ValueViewModel<string>(value);
        }

        public IValueViewModel<string> Header { get; }

        public IValueViewModel<string> ValueSource { get; }
    }

    /// <summary>A tier of dynamic leverage: the leverage that applies up to the volume.</summary>
    public interface ISymbolDynamicLeverageTierViewModel
    {
        string Volume { get; }

        string Leverage { get; }
    }

    public sealed class SymbolDynamicLeverageTierViewModel : ISymbolDynamicLeverageTierViewModel
    {
        public SymbolDynamicLeverageTierViewModel(DynamicLeverageTier tier)
        {
            // Grouped thousands with up to two decimals, in the current culture: under an English
            // culture 1500000.5 gives "1,500,000.5", and 100 gives "100" with no trailing point.
            Volume = tier.Volume.ToString("#,0.##");
            // The leverage is written as a ratio to one: 100 gives "1:100", and 33.333 gives
            // "1:33.33".
            Leverage = "1:" + tier.Leverage.ToString("0.##");
        }

        public string Volume { get; }

        public string Leverage { get; }
    }

    /// <summary>A weekly trading session: from a weekday and time to a weekday and time.</summary>
    public interface ISymbolTradingIntervalViewModel
    {
        DayOfWeek DayOfWeekFrom { get; }

        TimeSpan TimeSpanFrom { get; }

        DayOfWeek DayOfWeekTo { get; }

        TimeSpan TimeSpanTo { get; }

        bool IsHappeningNow { get; }

        /// <summary>The session going on now is shown bold and coloured.</summary>
        bool IsBoldFontInterval { get; }

        bool IsIndicatedInterval { get; }

        string Comment { get; }
    }

    /// <summary>A session given in seconds from the start of the week (Sunday 00:00) of the symbol's schedule.</summary>
    public sealed class SymbolTradingIntervalViewModel : ISymbolTradingIntervalViewModel
    {
        private const int SecondsPerDay = 24 * 60 * 60;

        public SymbolTradingIntervalViewModel(ISymbolTradingInterval interval, int? nowInWeekSeconds)
        {
            // Days counted from Sunday map straight onto DayOfWeek, where Sunday is 0. A start of
            // 90,000 seconds is day 1, Monday, at 90,000 % 86,400 = 3,600 seconds, which is 01:00.
            // The % 7 folds an offset of a week or more back into the week.
            DayOfWeekFrom = (DayOfWeek)(interval.StartSecond / SecondsPerDay % 7);
            TimeSpanFrom = TimeSpan.FromSeconds(interval.StartSecond % SecondsPerDay);
            DayOfWeekTo = (DayOfWeek)(interval.EndSecond / SecondsPerDay % 7);
            TimeSpanTo = TimeSpan.FromSeconds(interval.EndSecond % SecondsPerDay);
            // A null current time gives false, so no row is marked; otherwise the interval itself
            // decides whether the moment falls inside it.
            IsHappeningNow = nowInWeekSeconds != null && interval.IsInside(nowInWeekSeconds.Value);
        }

        public DayOfWeek DayOfWeekFrom { get; }

        public TimeSpan TimeSpanFrom { get; }

        public DayOfWeek DayOfWeekTo { get; }

        public TimeSpan TimeSpanTo { get; }

        public bool IsHappeningNow { get; }

        /// <summary>
        /// Both display flags follow IsHappeningNow, so the session going on now is the one that is
        /// both emphasised and indicated.
        /// </summary>
        public bool IsBoldFontInterval => IsHappeningNow;

        public bool IsIndicatedInterval => IsHappeningNow;

        /// <summary>The symbol's schedule carries no remarks on its sessions.</summary>
        public string Comment => string.Empty;
    }

    /// <summary>A market holiday of the symbol, in the user's time.</summary>
    public interface ISymbolHolidayViewModel
    {
        string Name { get; }

        string StartDateInUserTimeZone { get; }

        string EndDateInUserTimeZone { get; }

        bool IsHappeningNow { get; }
    }

    public sealed class SymbolHolidayViewModel : ISymbolHolidayViewModel
    {
        public SymbolHolidayViewModel(ISymbolHoliday holiday, Func<DateTime, DateTime> utcToUserTime, DateTime utcNow)
        {
            Name = holiday.Name;
            // The caller's function converts the time, and the invariant culture then fixes the
            // day.month.year hours:minutes pattern on a 24-hour clock in every locale.
            StartDateInUserTimeZone = utcToUserTime(holiday.StartTime.DateTimeInUtc).ToString("dd.MM.yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture);
            EndDateInUserTimeZone = utcToUserTime(holiday.EndTime.DateTimeInUtc).ToString("dd.MM.yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture);
            // Checked in UTC, before any conversion: the start counts as inside and the end does
            // not, so a holiday that ends at the current instant is already over.
            IsHappeningNow = holiday.StartTime.DateTimeInUtc <= utcNow && utcNow < holiday.EndTime.DateTimeInUtc;
        }

        public string Name { get; }

        public string StartDateInUserTimeZone { get; }

        public string EndDateInUserTimeZone { get; }

        public bool IsHappeningNow { get; }
    }

    /// <summary>A futures contract's date row of the market hours card ("Expiration date: 20.03.2026 16:00").</summary>
    public interface ISymbolFuturesSettingsValueViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        string Title { get; }

        string Value { get; }
    }

    public sealed class SymbolFuturesSettingsValueViewModel : Mobile.ViewModels.Base.NotifyPropertyChangedBase, ISymbolFuturesSettingsValueViewModel
    {
        public SymbolFuturesSettingsValueViewModel(string title, DateTime dateInUserTime)
        {
            Title = title;
            // The date is taken as already in user time and is only formatted, in the same
            // invariant pattern as the holiday rows.
            Value = dateInUserTime.ToString("dd.MM.yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture);
        }

        public string Title { get; }

        public string Value { get; }
    }
}
