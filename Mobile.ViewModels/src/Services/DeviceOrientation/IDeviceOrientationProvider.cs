namespace Mobile.ViewModels.Services.DeviceOrientation
{
    /// <summary>
    /// The device's current orientation, as the platform reports it.
    /// </summary>
    public interface IDeviceOrientationProvider
    {
        DeviceOrientation Orientation { get; }
    }
}
