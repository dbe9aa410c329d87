/*
 * Holds the date, time and on/off switch of a pending order's expiry, and turns them into a UTC
 * expiration, a remaining-time text and a validation error. Every setter that changes a value runs
 * Update, which recomputes the text and the error against the clock and raises Changed so the
 * owning screen can revalidate. The text and error are recomputed only on these edits, so they
 * reflect the moment of the last change.
 */
using System;
using Common.Domain.Time;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    /// <summary>
    /// The expiry of a pending order in server time (UTC). When switched on it starts one day
    /// ahead; an expiry that is not in the future cannot be sent.
    /// </summary>
    public sealed class PendingOrderExpiryViewModel : NotifyPropertyChangedBase, IPendingOrderExpiryViewModel, IViewModelWithValidation
    {
        private readonly ITimeService _timeService;
        private readonly ValueViewModel<string> _duration = new ValueViewModel<string>();
        private bool _isEnabled;
        private DateTime _date;
        private TimeSpan _time;
        private string _error;

        public PendingOrderExpiryViewModel(ITimeService timeService)
        {
            _timeService = timeService;
            // The starting value is now plus one day, cut to the minute: 14:37:45 today becomes
            // 14:37 tomorrow.
            var start = Now.AddDays(1);
            _date = start.Date;
            _time = new TimeSpan(start.Hour, start.Minute, 0);
            Update();
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (SetProperty(ref _isEnabled, value))
                    Update();
            }
        }

        public DateTime Date
        {
            get => _date;
            set
            {
                // Only the calendar day is kept here; the time of day comes from Time.
                if (SetProperty(ref _date, value.Date))
                    Update();
            }
        }

        public TimeSpan Time
        {
            get => _time;
            set
            {
                if (SetProperty(ref _time, value))
                    Update();
            }
        }

        public IValueViewModel<string> Duration => _duration;

        /// <summary>
        /// Null while the switch is off, so a disabled expiry sends no expiry at all.
        /// </summary>
        public DateTime? ExpirationDate => _isEnabled ? DateTime.SpecifyKind(_date.Date + _time, DateTimeKind.Utc) : (DateTime?)null;

        public string Error
        {
            get => _error;
            private set => SetProperty(ref _error, value);
        }

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public event Action Changed;

        /// <summary>
        /// Falls back to the device's UTC clock when no time service is given.
        /// </summary>
        private DateTime Now => _timeService?.ServerUtcNow ?? DateTime.UtcNow;

        private void Update()
        {
            var left = ExpirationDate - Now;
            // For example, 1 day 2 h 30 m ahead gives "1d 2h 30m". A past or current expiry shows
            // "0", and a disabled one shows null.
            _duration.Value = left == null ? null : left.Value <= TimeSpan.Zero ? "0" : $"{(int)left.Value.TotalDays}d {left.Value.Hours}h {left.Value.Minutes}m";
            Error = left != null && left.Value <= TimeSpan.Zero ? "Expiry must be in the future" : null;
            Errors[nameof(Date)] = Error;
            RaisePropertyChanged(nameof(ExpirationDate));
            Changed?.Invoke();
        }
    }
}
