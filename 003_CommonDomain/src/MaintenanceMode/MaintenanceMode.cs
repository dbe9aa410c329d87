using System;

namespace Common.Domain.MaintenanceMode
{
    /// <summary>Whether the server is in maintenance, as the maintenance mode info service reports it, with the broker's message and the announced end.</summary>
    public sealed class MaintenanceMode
    {
        public MaintenanceMode(bool isMaintenanceMode, string message = null, DateTime? endTimeUtc = null)
        {
            IsMaintenanceMode = isMaintenanceMode;
            Message = message;
            EndTimeUtc = endTimeUtc;
        }

        public bool IsMaintenanceMode { get; }
        public string Message { get; }
        public DateTime? EndTimeUtc { get; }
    }
}
