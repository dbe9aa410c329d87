using System;
using System.Globalization;
using System.Threading.Tasks;
using Common.Domain.Copy.StrategyProviders;
using Core.Container.Attributes;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Invite.WebViewInteractionServices
{
    /// <summary>Opens the profile management screen when a partner web page asks for it.</summary>
    public interface INavigateToManageProfileService
    {
        void Navigate();
    }

    /// <summary>Opens the profile screen that the menu's header opens.</summary>
    [Export(typeof(INavigateToManageProfileService))]
    public sealed class NavigateToManageProfileService : INavigateToManageProfileService
    {
        private readonly INavigationService _navigationService;
        private readonly Func<IManageProfileViewModel> _manageProfile;

        public NavigateToManageProfileService(INavigationService navigationService, Func<IManageProfileViewModel> manageProfile)
        {
            _navigationService = navigationService;
            _manageProfile = manageProfile;
        }

        public void Navigate() => _navigationService.Navigate(_manageProfile());
    }

    /// <summary>Opens a strategy's details when a partner web page asks for it by the strategy's id.</summary>
    public interface INavigateToCopyStrategyDetailsPageService
    {
        Task NavigateToStrategy(string strategyId);
    }

    /// <summary>Looks the strategy up by its id and shows it; an id that is not a number or not found opens nothing.</summary>
    [Export(typeof(INavigateToCopyStrategyDetailsPageService))]
    public sealed class NavigateToCopyStrategyDetailsPageService : INavigateToCopyStrategyDetailsPageService
    {
        private readonly IFilteredStrategyProviderRepository _repository;
        private readonly ICopyPagesNavigator _navigator;

        public NavigateToCopyStrategyDetailsPageService(IFilteredStrategyProviderRepository repository, ICopyPagesNavigator navigator)
        {
            _repository = repository;
            _navigator = navigator;
        }

        public async Task NavigateToStrategy(string strategyId)
        {
            if (!long.TryParse(strategyId, NumberStyles.Integer, CultureInfo.InvariantCulture, out var id))
                return;

            var strategyProvider = await _repository.TryGetAsync(id);
            if (strategyProvider != null)
                _navigator.ShowStrategyProvider(strategyProvider);
        }
    }
}
