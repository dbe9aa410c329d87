/*
 * Holds the in-app browser's state: the address a page opens with and the address it shows now,
 * which starts equal to it and then follows a bound setter. The exported factory builds a new
 * instance for each address.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.ViewModels.Browser.Internal
{
    /// <summary>The in-app browser: it opens InitialUrl and keeps the page the user is on.</summary>
    public sealed class BrowserViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        private string _currentWebViewUrl;

        public BrowserViewModel(string initialUrl)
        {
            InitialUrl = initialUrl;
            _currentWebViewUrl = initialUrl;
        }

        public string AnalyticScreenId => "Browser";

        public string InitialUrl { get; }

        public string CurrentWebViewUrl
        {
            get => _currentWebViewUrl;
            // SetProperty stores the value and raises a change only when the address differs, so
            // the view can write back the page it navigated to without causing loops.
            set => SetProperty(ref _currentWebViewUrl, value);
        }
    }

    [Export(typeof(IBrowserViewModelFactory))]
    public sealed class BrowserViewModelFactory : IBrowserViewModelFactory
    {
        public BrowserViewModel Create(string url) => new BrowserViewModel(url);
    }
}
