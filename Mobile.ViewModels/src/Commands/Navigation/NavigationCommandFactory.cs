using System;
using Core.Binding.Core;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Commands.Navigation
{
    /// <summary>Makes commands that open a screen.</summary>
    public interface INavigationCommandFactory
    {
        /// <summary>A command that, when run, makes the screen's view model and navigates to it.</summary>
        IMobileCommand Create(Func<object> viewModelFactory);
    }

    public sealed class NavigationCommandFactory : INavigationCommandFactory
    {
        private readonly INavigationService _navigationService;

        public NavigationCommandFactory(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public IMobileCommand Create(Func<object> viewModelFactory) =>
            new MobileCommand(() => _navigationService.Navigate(viewModelFactory()), () => true);
    }
}
