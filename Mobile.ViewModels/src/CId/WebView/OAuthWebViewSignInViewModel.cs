using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.CId.WebView
{
    /// <summary>
    /// Sign-in through the hub's web page: the web view opens CurrentUrl and reports each page it
    /// reaches back into it.
    /// </summary>
    public sealed class OAuthWebViewSignInViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        private string _currentUrl;

        public OAuthWebViewSignInViewModel(string signInUrl)
        {
            _currentUrl = signInUrl;
        }

        public string AnalyticScreenId => "OAuthWebViewSignIn";

        public string CurrentUrl
        {
            get => _currentUrl;
            set => SetProperty(ref _currentUrl, value);
        }
    }
}
