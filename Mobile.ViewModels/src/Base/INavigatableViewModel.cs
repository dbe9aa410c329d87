using System.ComponentModel;

namespace Mobile.ViewModels.Base
{
    /// <summary>
    /// A view model that can be navigated to as a screen; its screen binds to it.
    /// </summary>
    public interface INavigatableViewModel : INotifyPropertyChanged
    {
        /// <summary>The screen's id for screen analytics.</summary>
        string AnalyticScreenId { get; }
    }
}
