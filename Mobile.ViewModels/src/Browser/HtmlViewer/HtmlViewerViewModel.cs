using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Browser.HtmlViewer
{
    /// <summary>Shows a piece of HTML (for example a broker message) in the in-app browser screen.</summary>
    public class HtmlViewerViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        public HtmlViewerViewModel(string html)
        {
            Html = html;
        }

        public virtual string AnalyticScreenId => "HtmlViewer";

        public string Html { get; }
    }
}
