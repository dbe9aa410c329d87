/*
 * Orientation of the device: portrait or landscape, nothing else.
 */
namespace Mobile.ViewModels.Services.DeviceOrientation
{
    public enum DeviceOrientation
    {
        Portrait,
        Landscape
    }
}
