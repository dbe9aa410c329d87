/*
 * Reports to analytics how the app started, once root bootstrapping has finished. If the alive
 * state is already active at that point, it records a cold start. Otherwise it records a silent
 * start and waits for the first Activated event to record a hot start, then unsubscribes after
 * that one event. The analytics service is lazy, so it is only created when the first event is
 * tracked.
 */
using Mobile.Droid.miriNex.Infrastructure.App.States;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.ViewModels.Services.Analytic;
using System;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup
{
    public class StartupTypeReporter
    {
        private readonly IRootBootstrapper _rootBootstrapper;
        private readonly IAliveApplicationState _aliveApplicationState;
        private readonly Lazy<IScreenAnalyticService> _analyticServiceLazy;

        public StartupTypeReporter(IRootBootstrapper rootBootstrapper, IAliveApplicationState aliveApplicationState, Lazy<IScreenAnalyticService> analyticServiceLazy)
        {
            _rootBootstrapper = rootBootstrapper;
            _aliveApplicationState = aliveApplicationState;
            _analyticServiceLazy = analyticServiceLazy;
            // The constructor returns before anything is reported, because the method first awaits
            // bootstrapper initialization and its task is not observed.
            ReportStartupTypeAsync();
        }

        private void TrackAnalytic(string eventName)
        {
            _analyticServiceLazy.Value.TrackEvent(eventName, "Startup");
        }

        private async void ReportStartupTypeAsync()
        {
            await _rootBootstrapper.Initialization;

            if (_aliveApplicationState.IsActive)
            {
                TrackAnalytic("Cold start");
            }
            else
            {
                TrackAnalytic("Silent start");

                _aliveApplicationState.Activated += AliveApplicationStateOnActivated;
            }
        }

        private void AliveApplicationStateOnActivated()
        {
            // Unsubscribing first limits the hot-start report to at most one per reporter
            // instance.
            _aliveApplicationState.Activated -= AliveApplicationStateOnActivated;

            TrackAnalytic("Hot start");
        }
    }
}
