/*
 * Builds the bottom bar from the apps at construction: trade, copy, blotter and funds, then chat
 * if the build enables it. Each item opens its app as the new root page through the navigation
 * service. Every back stack change marks as selected the item whose page type matches the bottom
 * of the stack, and raises IsVisible. The funds item always takes part in this matching but is
 * listed in VisibleBottomItems only while the current broker configuration allows it, and a change
 * of configuration raises that list again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Configuration;
using Common.Domain.Parameters;
using Common.Domain.Services.App;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.ViewModels.Apps.BottomMenu
{
    /// <summary>
    /// The bottom bar of apps: shown while an app's own page is the only page; a tap makes that
    /// app the only page. The chat app is offered only when chat is enabled in the build, the funds app (deposit)
    /// while the current broker's configuration lets users manage funds in the app (IsDepositAppEnabled).
    /// </summary>
    [Export(typeof(IBottomMenuViewModel))]
    public class BottomMenuViewModel : NotifyPropertyChangedBase, IBottomMenuViewModel
    {
        private readonly IUIThreadBackStack _backStack;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly BottomMenuAppItemViewModel[] _items;
        private readonly BottomMenuAppItemViewModel _fundsItem;

        public BottomMenuViewModel(
            IBuildConfiguration buildConfiguration,
            IUIThreadBackStack backStack,
            NavigationService navigationService,
            Func<TradeAppViewModel> tradeApp,
            Func<ICopyAppViewModel> copyApp,
            Func<BlotterAppViewModel> blotterApp,
            Func<IChatAppViewModel> chatApp,
            IBrokerConfigurationRepository brokerConfigurationRepository,
            Func<FundsManagementViewModel> fundsApp)
        {
            _backStack = backStack;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            var items = new List<BottomMenuAppItemViewModel>
            {
                new BottomMenuAppItemViewModel(AppKind.Trade, MobileStrings.TradeAppName, typeof(TradeAppViewModel), () => navigationService.NavigateAsRoot(tradeApp())),
                new BottomMenuAppItemViewModel(AppKind.Copy, MobileStrings.CopyAppName, typeof(CopyAppViewModel), () => navigationService.NavigateAsRoot(copyApp())),
                new BottomMenuAppItemViewModel(AppKind.Blotter, MobileStrings.BlotterAppName, typeof(BlotterAppViewModel), () => navigationService.NavigateAsRoot(blotterApp()))
            };
            // Kept in its own field so VisibleBottomItems can leave it out by reference.
            _fundsItem = new BottomMenuAppItemViewModel(AppKind.FundsManagement, MobileStrings.DepositAppName, typeof(FundsManagementViewModel),
                () => navigationService.NavigateAsRoot(fundsApp()));
            // Added to the items even when the broker does not allow it, so it is still selected
            // when its page is the root.
            items.Add(_fundsItem);
            if (buildConfiguration.ChatEnabled)
                items.Add(new BottomMenuAppItemViewModel(AppKind.Chat, MobileStrings.ChatAppName, typeof(ChatAppViewModel), () => navigationService.NavigateAsRoot(chatApp())));
            _items = items.ToArray();
            // The handlers are attached only after _items is filled, since OnBackStackChanged
            // walks it.
            _backStack.Changed += OnBackStackChanged;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += () => RaisePropertyChanged(nameof(VisibleBottomItems));
            // Runs once by hand so selection and visibility match the back stack as it already is,
            // before any change is raised.
            OnBackStackChanged();
        }

        /// <summary>
        /// Worked example: a stack holding only the trade page shows the bar; after a details page
        /// is pushed the count is 2 and the bar hides; a single root page that no item matches also
        /// hides it.
        /// </summary>
        public bool IsVisible => _backStack.BackStack.Count == 1 && _items.Any(i => i.IsSelected);

        public IEnumerable VisibleBottomItems =>
            _items.Where(i => i != _fundsItem || _brokerConfigurationRepository.CurrentBrokerConfiguration?.IsDepositAppEnabled == true).ToArray();

        private void OnBackStackChanged()
        {
            // The first entry is the bottom of the stack. An empty stack gives null, which matches
            // no item, so nothing is selected.
            var root = _backStack.BackStack.FirstOrDefault()?.ViewModelType;
            foreach (var item in _items)
                item.IsSelected = item.AppViewModelType == root;
            RaisePropertyChanged(nameof(IsVisible));
        }
    }
}
