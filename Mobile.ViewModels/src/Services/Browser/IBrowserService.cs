using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Browser
{
    /// <summary>Opens a page in the app's own browser screen or in a browser outside the app.</summary>
    public interface IBrowserService
    {
        void OpenInternalBrowser(string url);
        Task OpenExternalBrowser(string url);
        Task OpenSystemPreferredBrowser(string url);
    }

    public interface IBrowserViewModelFactory
    {
        Mobile.ViewModels.Browser.Internal.BrowserViewModel Create(string url);
    }

    /// <summary>The internal browser is a screen on the back stack; the platform opens the outside ones.</summary>
    public abstract class BrowserServiceBase : IBrowserService
    {
        private readonly Navigation.INavigationService _navigationService;
        private readonly IBrowserViewModelFactory _browserViewModelFactory;

        protected BrowserServiceBase(Navigation.INavigationService navigationService, IBrowserViewModelFactory browserViewModelFactory)
        {
            _navigationService = navigationService;
            _browserViewModelFactory = browserViewModelFactory;
        }

        public void OpenInternalBrowser(string url) => _navigationService.Navigate(_browserViewModelFactory.Create(url));

        public abstract Task OpenExternalBrowser(string url);

        public abstract Task OpenSystemPreferredBrowser(string url);
    }
}
