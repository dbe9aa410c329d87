/*
 * Tracks whether the app is still active, trailing the foreground state by a grace period. It
 * starts active. When the foreground state deactivates, a timer set to the configured background
 * timeout starts. When the foreground state activates again, the timer stops and the app stays
 * active. Only when the timer fires does IsActive take the foreground state's current value, so an
 * app that stays in background for the whole timeout becomes inactive. Dispose releases the timer
 * and detaches from the foreground state.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Application.States;
using System;

namespace Mobile.Droid.miriNex.Infrastructure.App.States
{
    public class DroidActiveApplicationState : ApplicationStateBase, IActiveApplicationState, IDisposable
    {
        private readonly IPowerConsumingMainThreadTimer _backgroundPeriodTimer;
        private readonly IForegroundApplicationState _foregroundApplicationState;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidActiveApplicationState));

        public DroidActiveApplicationState(IForegroundApplicationState foregroundApplicationState, IPowerConsumingMainThreadTimerFactory timerFactory)
        {
            _foregroundApplicationState = foregroundApplicationState;
            // The timer is started when the foreground state deactivates, and stopped when it
            // activates again or when the timeout fires.
            _backgroundPeriodTimer = timerFactory.Create(OnBackgroundPeriodTimeout, DroidBuildConfiguration.Instance.BackgroundActivityTimeout, false);

            _foregroundApplicationState.Activated += ForegroundStateOnActivated;
            _foregroundApplicationState.Deactivated += ForegroundStateOnDeactivated;

            IsActive = true;
        }

        private void OnBackgroundPeriodTimeout()
        {
            // Stopping here means the timeout is handled once per background period, until the
            // next deactivation starts the timer again.
            _backgroundPeriodTimer.Stop();
            IsActive = _foregroundApplicationState.IsActive; // _foregroundApplicationState could be activated in background
            
            if (!IsActive)
            {
                _logger.Info($"{nameof(DroidActiveApplicationState)} Deactivated");
            }
        }

        private void ForegroundStateOnActivated()
        {
            _logger.Info($"{nameof(DroidActiveApplicationState)} Activated");

            _backgroundPeriodTimer.Stop();
            // Coming back before the timeout cancels the pending deactivation, so a short trip to
            // background leaves IsActive true throughout.
            IsActive = true;
        }

        private void ForegroundStateOnDeactivated()
        {
            _logger.Info($"{nameof(DroidActiveApplicationState)} Deactivating. Starting background period timer: {DroidBuildConfiguration.Instance.BackgroundActivityTimeout.TotalSeconds} sec.");

            _backgroundPeriodTimer.Start();
        }

        #region IDisposable

        public void Dispose()
        {
            _logger.Info($"{nameof(DroidActiveApplicationState)} Disposed");

            _backgroundPeriodTimer.Dispose();

            _foregroundApplicationState.Activated -= ForegroundStateOnActivated;
            _foregroundApplicationState.Deactivated -= ForegroundStateOnDeactivated;
        }

        #endregion
    }
}
