namespace Mobile.ViewModels.Services.Vibration
{
    /// <summary>
    /// Haptic feedback of the device.
    /// </summary>
    public interface IVibrationService
    {
        void ShortVibrate();

        void ShortestVibrate();
    }
}
