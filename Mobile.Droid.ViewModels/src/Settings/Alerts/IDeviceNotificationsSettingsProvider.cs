namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// Whether the device offers notification settings of the app's own.
    /// </summary>
    public interface IDeviceNotificationsSettingsProvider
    {
        bool IsSettingsAvailable { get; }
    }
}
