namespace Mobile.Infrastructure.Services.Photo
{
    /// <summary>
    /// The platform's camera and photo picker (no member is called by the app yet).
    /// </summary>
    public interface IPhotoPluginWrapper
    {
    }
}
