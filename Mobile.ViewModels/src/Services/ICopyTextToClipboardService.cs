namespace Mobile.ViewModels.Services
{
    /// <summary>Puts a text on the device's clipboard.</summary>
    public interface ICopyTextToClipboardService
    {
        void CopyToClipboard(string text);
    }
}
