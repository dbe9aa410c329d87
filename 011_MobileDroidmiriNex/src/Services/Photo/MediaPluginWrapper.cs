using Mobile.Infrastructure.Services.Photo;

namespace Mobile.Droid.miriNex.Services
{
    /// <summary>
    /// The device's camera and photo picker; no member is called by the app yet.
    /// </summary>
    public class MediaPluginWrapper : IPhotoPluginWrapper
    {
    }
}
