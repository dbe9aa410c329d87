namespace Common.Domain.Services.Links
{
    /// <summary>
    /// Reports the pages a web view goes to (called on the main thread for every page start).
    /// </summary>
    public interface ISendFirebaseEventOnUrlChangedMainThreadService
    {
        void SendIfNeeded(string url);
    }
}
