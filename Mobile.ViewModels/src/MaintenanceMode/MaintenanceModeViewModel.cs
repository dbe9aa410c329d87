/*
 * Drives a maintenance screen that counts down to an optional end time and closes itself when
 * maintenance ends. The constructor computes the first countdown, subscribes to maintenance
 * changes and starts a one-second UI timer that recomputes the time left. Hour, Minute and Second
 * are read from one stored span and are notified together. When the service reports that
 * maintenance is off, the view model unsubscribes, disposes the timer and navigates back.
 */
using System;
using Common.Domain.MaintenanceMode;
using Core.Framework.Extension.Threading.Timers;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.MaintenanceMode
{
    /// <summary>
    /// Shown while the platform is under maintenance: the time left until the announced end and the
    /// broker's message. The screen closes itself when maintenance ends.
    /// </summary>
    public sealed class MaintenanceModeViewModel : NotifyPropertyChangedBase, INavigatableViewModel, IDisposable
    {
        private readonly IMaintenanceModeInfoService _maintenanceModeInfoService;
        private readonly INavigationService _navigationService;
        private readonly DateTime? _endTimeUtc;
        private readonly IUIThreadTimer _timer;
        private TimeSpan _timeLeft;

        public MaintenanceModeViewModel(IMaintenanceModeInfoService maintenanceModeInfoService, INavigationService navigationService,
            IUIThreadTimerFactory timerFactory, string maintenanceMessage, DateTime? endTimeUtc)
        {
            _maintenanceModeInfoService = maintenanceModeInfoService;
            _navigationService = navigationService;
            _endTimeUtc = endTimeUtc;
            MaintenanceMessage = maintenanceMessage;
            // Computed before the timer starts so the first values are ready as soon as the view
            // binds.
            UpdateTimeLeft(DateTime.UtcNow);
            _maintenanceModeInfoService.MaintenanceModeChanged += OnMaintenanceModeChanged;
            _timer = timerFactory.CreateUIThreadTimer(() => UpdateTimeLeft(DateTime.UtcNow), TimeSpan.FromSeconds(1), true);
        }

        public string AnalyticScreenId => "MaintenanceMode";

        public string MaintenanceMessage { get; }

        /// <summary>
        /// Whole hours with no day cap: 1 day, 2 hours and 5 minutes left gives Hour 26 and Minute
        /// 5.
        /// </summary>
        public int Hour => (int)_timeLeft.TotalHours;
        public int Minute => _timeLeft.Minutes;
        public int Second => _timeLeft.Seconds;

        /// <summary>Recomputes the countdown (its timer calls it every second).</summary>
        public void UpdateTimeLeft(DateTime nowUtc)
        {
            // No end time, or an end already past, gives zero rather than a negative span.
            var left = _endTimeUtc.HasValue && _endTimeUtc.Value > nowUtc ? _endTimeUtc.Value - nowUtc : TimeSpan.Zero;
            // Skips the notifications when nothing changed, e.g. on every tick once the countdown
            // has reached zero.
            if (left == _timeLeft)
                return;
            _timeLeft = left;
            RaisePropertyChanged(nameof(Hour));
            RaisePropertyChanged(nameof(Minute));
            RaisePropertyChanged(nameof(Second));
        }

        private void OnMaintenanceModeChanged(Common.Domain.MaintenanceMode.MaintenanceMode mode)
        {
            if (!mode.IsMaintenanceMode)
            {
                // Stops the timer and the subscription before navigating away, so no tick or event
                // reaches a closed screen.
                Dispose();
                _navigationService.GoBack();
            }
        }

        public void Dispose()
        {
            _maintenanceModeInfoService.MaintenanceModeChanged -= OnMaintenanceModeChanged;
            _timer.Dispose();
        }
    }
}
