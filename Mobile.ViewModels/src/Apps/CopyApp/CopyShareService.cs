namespace Mobile.ViewModels.Apps.CopyApp
{
    /// <summary>The platform's share sheet and clipboard, used to pass on strategy links.</summary>
    public interface ICopyShareService
    {
        void Share(string text);
        void CopyToClipboard(string text);
    }
}
