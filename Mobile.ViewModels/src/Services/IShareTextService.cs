namespace Mobile.ViewModels.Services
{
    /// <summary>Offers a text (a link, a report) to the other apps of the device.</summary>
    public interface IShareTextService
    {
        void Share(string text);
    }
}
