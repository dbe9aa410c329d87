/*
 * Coalesces repeated chart settings save requests into deferred persistence saves. Callers invoke
 * RequestSettingsSave as often as they like. That call only asks the deferred event to raise. When
 * the event fires, DoSave starts the persistence service's asynchronous save. Dispose detaches the
 * handler and disposes the event.
 */
using System;
using Common.Domain.Chat;
using Common.Domain.Persistence;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Chart
{
    [Export(typeof(IChartPersistencePeriodicSaveService))]
    public class ChartPersistencePeriodicSaveService : IChartPersistencePeriodicSaveService
    {
        private const int MaxDeferIntervals = 10;
        private static readonly TimeSpan _deferInterval = 500.Milliseconds();
        private readonly IPersistenceService _persistenceService;
        private readonly IDeferredEvent _saveEvent;

        public ChartPersistencePeriodicSaveService(IPersistenceService persistenceService,
            IDeferredEventsFactory deferredEventsFactory)
        {
            _persistenceService = persistenceService;
            // The deferred event is built from a 500 ms interval and a limit of 10 intervals. The
            // save happens when the event raises, not at request time.
            _saveEvent = deferredEventsFactory.Create(_deferInterval, MaxDeferIntervals);
            _saveEvent.Raised += DoSave;
        }

        public void RequestSettingsSave()
        {
            _saveEvent.RaiseIfNeeded();
        }

        private void DoSave()
        {
            // The returned task is passed to IgnoreResult and not awaited, so DoSave returns
            // before the save completes.
            _persistenceService.SaveAsync().IgnoreResult();
        }

        public void Dispose()
        {
            // The handler is detached before disposal, so a late raise does not call DoSave on a
            // disposed service.
            _saveEvent.Raised -= DoSave;
            _saveEvent.Dispose();
        }
    }
}
