using System;
using Common.Domain.EconomicCalendar;
using Common.Domain.User;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
    /// <summary>An economic event as the news timeline and details show it.</summary>
    public interface INewsInfoViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IEconomicEventInfo EventInfo { get; }

        string UserDateTimeString { get; }

        string Currency { get; }

        string Name { get; }

        string ActualResultString { get; }

        string ConsensusResultString { get; }

        string PreviousResultString { get; }

        string HtmlDescription { get; }

        string CountryCode { get; }

        int? Volatility { get; }
    }

    /// <summary>A day header of the news timeline.</summary>
    public interface IHeaderNewsInfoViewModel
    {
        string Title { get; }
    }

    /// <summary>
    /// An event in the user's time zone; the results carry the event's unit and show a dash until
    /// they are known.
    /// </summary>
    public sealed class NewsInfoViewModel : Mobile.ViewModels.Base.NotifyPropertyChangedBase, INewsInfoViewModel
    {
        private readonly IUserTimeOffsetService _userTime;

        public NewsInfoViewModel(IEconomicEventInfo eventInfo, IUserTimeOffsetService userTime)
        {
            EventInfo = eventInfo;
            _userTime = userTime;
        }

        public IEconomicEventInfo EventInfo { get; }

        public string UserDateTimeString => EventInfo.IsAllDay ? "All day" : UserTime(EventInfo.UtcDateTime).ToString("HH:mm");

        public string Currency => EventInfo.Currency;

        public string Name => EventInfo.Name;

        public string ActualResultString => Format(EventInfo.ActualResult);

        public string ConsensusResultString => Format(EventInfo.ConsensusResult);

        public string PreviousResultString => Format(EventInfo.PreviousResult);

        public string HtmlDescription => EventInfo.HtmlDescription ?? EventInfo.Description;

        public string CountryCode => EventInfo.CountryCode;

        public int? Volatility => EventInfo.Volatility;

        private DateTime UserTime(DateTime utc) => _userTime?.UtcToUserTime(utc) ?? utc;

        private string Format(decimal? value) => value == null ? "-" : value.Value.ToString("0.###") + EventInfo.Unit;
    }

    /// <summary>The header over the events of one day.</summary>
    public sealed class HeaderNewsInfoViewModel : IHeaderNewsInfoViewModel
    {
        public HeaderNewsInfoViewModel(DateTime userDate)
        {
            Date = userDate.Date;
        }

        public DateTime Date { get; }

        public string Title => Date.ToString("dddd, d MMMM yyyy");
    }
}
