using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.AppleHiddenEmailPage
{
    /// <summary>
    /// Explains that an Apple "hide my email" address cannot be used for the hub account; the page
    /// only shows text.
    /// </summary>
    [Export(typeof(AppleHiddenEmailPageViewModel), InstanceKind.PerDependency)]
    public sealed class AppleHiddenEmailPageViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        public string AnalyticScreenId => "AppleHiddenEmailPage";
    }
}
