/*
 * Holds the link where a trader becomes a strategy provider, with two commands that copy it to the
 * clipboard or share it through the share service.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
    public interface IBecomeStrategyProviderPageViewModel : INavigatableViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        string Link { get; }
        IMobileCommand CopyCommand { get; }
        IMobileCommand ShareCommand { get; }
    }

    /// <summary>Gives the link where a trader becomes a strategy provider: copy it or share it.</summary>
    public sealed class BecomeStrategyProviderPageViewModel : NotifyPropertyChangedBase, IBecomeStrategyProviderPageViewModel
    {
        public BecomeStrategyProviderPageViewModel(string link, ICopyShareService shareService)
        {
            Link = link;
            // The link never changes, so for the life of the page both commands are enabled
            // exactly when it is non-empty.
            CopyCommand = new MobileCommand(() => shareService.CopyToClipboard(Link), () => !string.IsNullOrEmpty(Link));
            ShareCommand = new MobileCommand(() => shareService.Share(Link), () => !string.IsNullOrEmpty(Link));
        }

        public string AnalyticScreenId => "Copy.BecomeStrategyProvider";
        public string Link { get; }
        public IMobileCommand CopyCommand { get; }
        public IMobileCommand ShareCommand { get; }
    }
}
