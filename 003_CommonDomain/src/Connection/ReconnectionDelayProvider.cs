/*
 * Supplies the wait between reconnection attempts, registered as a singleton.
 */
using System;
using Common.Domain.MaintenanceMode;
using Core.Container.Attributes;

namespace Common.Domain.Connection
{
    [Export(InstanceKind.Singleton, typeof(IReconnectionDelayProvider))]
    public class ReconnectionDelayProvider : IReconnectionDelayProvider
    {
        private readonly IMaintenanceModeInfoService _maintenanceModeInfoService;
        
        public ReconnectionDelayProvider(IMaintenanceModeInfoService maintenanceModeInfoService)
        {
            _maintenanceModeInfoService = maintenanceModeInfoService;
        }

        /// <summary>
        /// Outside maintenance mode it retries almost at once, after 10 ms. During maintenance it
        /// waits 20 seconds, so clients stop hammering a server that is known to be down.
        /// </summary>
        public TimeSpan GetDelayBetweenAttempts()
        {
            if (!_maintenanceModeInfoService.MaintenanceMode.IsMaintenanceMode)
            {
                return TimeSpan.FromMilliseconds(10);
            }

            return TimeSpan.FromSeconds(20);
        }
    }
}
