/*
 * Keeps the app alive in the background by pinging itself on a timer. Each ping schedules the next
 * alarm, restarts a no-op Android service at most every 15 minutes and records the time. The ping
 * period, the last start time and the last alive time persist in shared preferences, and on
 * construction the previous run's values decide whether the period doubles, up to 30 minutes,
 * where alarms stop. The first activation of the app state restores the default period.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;
using Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive
{
    /// <summary>
    /// The service does no work itself, and KeepAliveService only stops and starts it. NotSticky
    /// means Android does not recreate it after killing it, and OnBind returning null refuses
    /// binding.
    /// </summary>
    [Service(Exported = false)]
    public class KeepAliveAndroidService : Service
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("KeepAliveAndroidService");

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            _logger.Info("OnStartCommand");
            return StartCommandResult.NotSticky;
        }

        public override IBinder OnBind(Intent intent)
        {
            return null;
        }
    }

    public class KeepAliveService
    {
        private const string PreferencesSectionName = "KEEP_ALIVE_SERVICE";
        private const string CurrentPingPeriodPreferenceName = "current_ping_period";
        private const string LastStartTimePreferenceName = "last_start_time";
        private const string LastAliveTimePreferenceName = "last_alive_time";

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("KeepAliveService");

        private readonly TimeSpan _defaultKeepAlivePeriod = DroidBuildConfiguration.Instance.DefaultKeepAlivePeriod;

        private readonly Intent _keepAliveServiceIntent = new Intent(Application.Context, typeof(KeepAliveAndroidService));

        private readonly IAliveApplicationState _aliveApplicationState;
        private readonly ISharedPreferences _preferences;
        private readonly ISharedPreferencesEditor _preferencesEditor;
        private readonly ISingularAlarmCreator _singularAlarmCreator;
        private readonly TimeSpan _maxPingPeriod = 30.Minutes();
        private readonly TimeSpan _minAlivePeriod = 10.Minutes();
        private readonly TimeSpan _serviceRestartPeriod = 15.Minutes();

        private TimeSpan _currentPingPeriod;
        /// <summary>
        /// MinValue makes the first ping always start the service.
        /// </summary>
        private DateTime _serviceStartTime = DateTime.MinValue;

        public KeepAliveService(IAlarmSource alarmSource, ISingularAlarmCreator singularAlarmCreator, IAliveApplicationState aliveApplicationState)
        {
            _singularAlarmCreator = singularAlarmCreator;
            _aliveApplicationState = aliveApplicationState;

            _preferences = Application.Context.GetSharedPreferences(PreferencesSectionName, FileCreationMode.Private);
            _preferencesEditor = _preferences?.Edit();

            alarmSource.Alarm += OnAlarm;
            _aliveApplicationState.Activated += AliveApplicationStateOnActivated;

            // Order matters here: the adjustment reads the previous run's start and alive times,
            // which OnPing and UpdateLastStartTime then overwrite.
            LoadCurrentPingPeriod();

            AdjustCurrentPingPeriodIfNeeded();

            OnPing();
            UpdateLastStartTime();
        }

        /// <summary>
        /// The setter writes to preferences only when the value changes. LoadCurrentPingPeriod sets
        /// the field directly, so loading saves nothing.
        /// </summary>
        private TimeSpan CurrentPingPeriod
        {
            get => _currentPingPeriod;
            set
            {
                if (_currentPingPeriod == value) return;

                _currentPingPeriod = value;
                SaveCurrentPingPeriod();
            }
        }

        #region Preferences

        private TimeSpan? GetPreference(string preferenceName, TimeSpan defaultValue)
        {
            // With no preferences the getters return null, which later turns off the period
            // adjustment.
            if (_preferences == null) return null;

            return TimeSpan.FromTicks(_preferences.GetLong(preferenceName, defaultValue.Ticks));
        }

        private DateTime? GetPreference(string preferenceName, DateTime defaultValue)
        {
            if (_preferences == null) return null;

            // Stored ticks come from DateTime.UtcNow, so they are read back as UTC.
            return new DateTime(_preferences.GetLong(preferenceName, defaultValue.Ticks), DateTimeKind.Utc);
        }

        private void PutPreference(string preferenceName, TimeSpan value)
        {
            if (_preferencesEditor == null) return;

            _preferencesEditor.PutLong(preferenceName, value.Ticks);
            // Commit writes synchronously, once for each put through the shared editor.
            _preferencesEditor.Commit();
        }

        private void PutPreference(string preferenceName, DateTime value)
        {
            if (_preferencesEditor == null) return;

            _preferencesEditor.PutLong(preferenceName, value.Ticks);
            _preferencesEditor.Commit();
        }

        private void LoadCurrentPingPeriod()
        {
            _currentPingPeriod = GetPreference(CurrentPingPeriodPreferenceName, _defaultKeepAlivePeriod) ?? _defaultKeepAlivePeriod;
            _logger.Info($"LoadCurrentPingPeriod: {_currentPingPeriod}");
        }

        private void SaveCurrentPingPeriod()
        {
            PutPreference(CurrentPingPeriodPreferenceName, _currentPingPeriod);
            _logger.Info($"SaveCurrentPingPeriod: {_currentPingPeriod}");
        }

        private void UpdateLastStartTime()
        {
            PutPreference(LastStartTimePreferenceName, DateTime.UtcNow);
        }

        private void UpdateLastAliveTime()
        {
            PutPreference(LastAliveTimePreferenceName, DateTime.UtcNow);
        }

        #endregion

        private void AliveApplicationStateOnActivated()
        {
            // The handler unsubscribes itself, so only the first activation this instance sees
            // resets the period.
            _aliveApplicationState.Activated -= AliveApplicationStateOnActivated;

            RestoreDefaultPingPeriod();
            UpdateLastAliveTime();
        }

        private void RestoreDefaultPingPeriod()
        {
            _logger.Info("RestoreDefaultPingPeriod");
            CurrentPingPeriod = _defaultKeepAlivePeriod;
        }

        private void AdjustCurrentPingPeriodIfNeeded()
        {
            var lastStartTime = GetPreference(LastStartTimePreferenceName, UnixTimeFormatHelper.Min);
            var lastAliveTime = GetPreference(LastAliveTimePreferenceName, UnixTimeFormatHelper.Max);

            // This measures how long the previous run stayed alive. A null preference makes the
            // result null, and the comparison below is then false. The start time is written after
            // the first alive time, so a run killed before any later ping or activation leaves a
            // negative period, which counts as short.
            var lastAlivePeriod = lastAliveTime - lastStartTime;
            _logger.Info($"lastAlivePeriod: {lastAlivePeriod}");

            if (lastAlivePeriod < _minAlivePeriod)
            {
                var newCurrentPingPeriod = CurrentPingPeriod;
                // For example, with a 10-minute period a short previous run gives 20 minutes, and
                // the next short run gives 40, which is capped to 30.
                var doubleNewCurrentPingPeriod = newCurrentPingPeriod.Multiply(2);
                if (doubleNewCurrentPingPeriod > _maxPingPeriod)
                {
                    doubleNewCurrentPingPeriod = _maxPingPeriod;
                }

                CurrentPingPeriod = doubleNewCurrentPingPeriod;
            }
        }

        private void RestartServiceIfNeeded()
        {
            // The restart is skipped while less than 15 minutes have passed since this instance
            // last restarted the service.
            if (DateTime.UtcNow - _serviceStartTime < _serviceRestartPeriod) return;

            // Stopping before starting makes the start create the service anew rather than only
            // deliver another start command.
            Application.Context.StopService(_keepAliveServiceIntent);
            Application.Context.StartService(_keepAliveServiceIntent);

            _serviceStartTime = DateTime.UtcNow;
        }

        #region Alarm

        private void OnAlarm(Intent intent)
        {
            OnPing();
        }

        private void OnPing()
        {
            ScheduleNextAlarmIfNeeded();

            RestartServiceIfNeeded();

            UpdateLastAliveTime();
        }

        private void ScheduleNextAlarmIfNeeded()
        {
            // At 30 minutes or more no alarm is scheduled, so pings stop. Restoring the default
            // period does not schedule one, so alarms resume only at the next construction.
            if (_currentPingPeriod >= _maxPingPeriod) return;

            _singularAlarmCreator.CreateAlarm(_currentPingPeriod);
            _logger.Info($"ScheduleNextAlarm in {_currentPingPeriod}");
        }

        #endregion
    }
}
