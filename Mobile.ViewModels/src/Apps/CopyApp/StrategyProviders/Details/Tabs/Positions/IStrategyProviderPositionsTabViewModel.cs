using Mobile.ViewModels.Apps.CopyApp.Positions;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions
{
    /// <summary>
    /// The positions tab as the strategy page's positions view binds it (CopyPositionsTabViewModel
    /// is the one): the positions, more of them at the end of the list, and the spinner until ready.
    /// </summary>
    public interface IStrategyProviderPositionsTabViewModel : ICopyPositionsTabViewModel
    {
    }
}
