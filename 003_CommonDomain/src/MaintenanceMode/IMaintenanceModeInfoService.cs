/*
 * Reports the current maintenance mode and raises an event that carries the new mode.
 */
using System;

namespace Common.Domain.MaintenanceMode
{
    public interface IMaintenanceModeInfoService
    {
        Common.Domain.MaintenanceMode.MaintenanceMode MaintenanceMode { get; }
        
        event Action<MaintenanceMode> MaintenanceModeChanged;
    }
}
