namespace Common.Domain.MaintenanceMode
{
    /// <summary>Whether the server is in maintenance, as the maintenance mode info service reports it.</summary>
    public sealed class MaintenanceMode
    {
        public MaintenanceMode(bool isMaintenanceMode)
        {
            IsMaintenanceMode = isMaintenanceMode;
        }

        public bool IsMaintenanceMode { get; }
    }
}
