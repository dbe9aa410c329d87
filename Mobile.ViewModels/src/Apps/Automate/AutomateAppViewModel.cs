using System.ComponentModel;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.Automate
{
    /// <summary>The Automate app: a web page, opened at the broker's Automate address, that the user browses.</summary>
    public interface IAutomateAppViewModel : INavigatableViewModel, INotifyPropertyChanged
    {
        /// <summary>The page to show; the view writes back the page the user browsed to.</summary>
        string CurrentUrl { get; set; }
    }

    [Export(typeof(IAutomateAppViewModel))]
    [InstancePerDependency]
    public sealed class AutomateAppViewModel : NotifyPropertyChangedBase, IAutomateAppViewModel
    {
        private string _currentUrl;

        public AutomateAppViewModel(IBuildConfiguration buildConfiguration)
        {
            _currentUrl = buildConfiguration.AutomateBaseUrl;
        }

        public string AnalyticScreenId => nameof(AutomateAppViewModel);

        public string CurrentUrl
        {
            get => _currentUrl;
            set => SetProperty(ref _currentUrl, value);
        }
    }
}
