namespace Mobile.ViewModels.Base
{
    /// <summary>
    /// A view model that can be navigated to as a screen.
    /// </summary>
    public interface INavigatableViewModel
    {
        /// <summary>The screen's id for screen analytics.</summary>
        string AnalyticScreenId { get; }
    }
}
