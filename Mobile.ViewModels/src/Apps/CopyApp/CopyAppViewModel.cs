using System;
using Common.Domain.Parameters;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.CopyApp.Copying;
using Mobile.ViewModels.Apps.CopyApp.Help;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp
{
    public interface ICopyAppViewModel : ITabbedPageViewModel
    {
        IMobileCommand ShowHelpCommand { get; }
        bool IsCopyHelpButtonVisible { get; }
        bool ShowNotAvailableForSharedAccounts { get; }
    }

    /// <summary>
    /// The copy app: strategies, favourite strategies and the user's investments as tabs, and the
    /// help button when the broker enables it.
    /// </summary>
    [Export(typeof(ICopyAppViewModel))]
    public sealed class CopyAppViewModel : TabbedPageViewModelBase, ICopyAppViewModel
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;

        public CopyAppViewModel(IFilteredStrategyProvidersTabViewModel strategyProviders, IFavoriteStrategyProvidersTabViewModel favorites,
            ICopyingTabViewModel copying, IBrokerConfigurationRepository brokerConfigurationRepository, INavigationService navigationService)
            : base(new ITabViewModel[] { strategyProviders, favorites, copying })
        {
            _brokerConfigurationRepository = brokerConfigurationRepository;
            ShowHelpCommand = new MobileCommand(() => navigationService.Navigate(new CopyHelpViewModel(brokerConfigurationRepository)), () => IsCopyHelpButtonVisible);
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnBrokerConfigurationChanged;
        }

        public override string AnalyticScreenId => "Copy";
        public IMobileCommand ShowHelpCommand { get; }
        public bool IsCopyHelpButtonVisible => _brokerConfigurationRepository.CurrentBrokerConfiguration?.IsCopyHelpButtonEnabled ?? false;
        public bool ShowNotAvailableForSharedAccounts => false;

        private void OnBrokerConfigurationChanged()
        {
            RaisePropertyChanged(nameof(IsCopyHelpButtonVisible));
            ((MobileCommand)ShowHelpCommand).RaiseCanExecuteChanged();
        }
    }
}
