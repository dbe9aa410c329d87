/*
 * Builds the view model behind each action on an investment, plus the menu items that open those
 * pages. Each Create method combines the domain services with a FollowerValues bundle made for
 * that follower. Where needed, it also adds an account-selector repository or value sources, then
 * returns the page. Menu items instead create and navigate to a new page each time they are
 * tapped. The menu's content depends only on the follower's status when it is built, so callers
 * rebuild it when the follower updates.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Copy.Followers.CopyingManagement;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.FundsManagement;
using Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Common.Domain.Copy.Followers.FundsManagement.RemoveFunds;
using Common.Domain.Copy.Followers.Roi;
using Common.Domain.Repositories;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems;
using Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds;
using Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds;
using Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying;
using Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss;
using Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying;
using Mobile.ViewModels.Controls.ActionMenu;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
    /// <summary>Builds the pages that act on an investment, and the menu that opens them.</summary>
    public interface IFollowerPagesFactory
    {
        IAddFundsViewModel CreateAddFunds(IFollower follower);
        IRemoveFundsViewModel CreateRemoveFunds(IFollower follower);
        IStopCopyingViewModel CreateStopCopying(IFollower follower);
        IRestartCopyingViewModel CreateRestartCopying(IFollower follower);
        ISetEquityStopLossViewModel CreateSetEquityStopLoss(IFollower follower);

        /// <summary>The actions the follower's status allows, each opening its page.</summary>
        IReadOnlyList<IActionMenuItemViewModel> CreateActionMenuItems(IFollower follower);
    }

    [Export(typeof(IFollowerPagesFactory))]
    public sealed class FollowerPagesFactory : IFollowerPagesFactory
    {
        private readonly INavigationService _navigationService;
        private readonly ICopyingManagementService _copyingManagementService;
        private readonly IFollowerFundsManagementService _fundsManagementService;
        private readonly ISetEquityStopLossService _setEquityStopLossService;
        private readonly IFollowerRepository _followerRepository;
        private readonly IFollowerValuesFactory _valuesFactory;
        private readonly IFactory<ICopyAccountSelectorItemsRepository> _accountItemsFactory;
        private readonly IParentAccountCheckingService _parentAccountCheckingService;
        private readonly IAvailableToRemoveValueSourceFactory _availableToRemoveFactory;
        private readonly IEquityStopLossValueSourceFactory _equityStopLossFactory;
        private readonly IFactory<IFollower, ISelectedAccountProvider, ICanRestartCopyValidator> _restartValidatorFactory;
        private readonly IFollowerRoiService _roiService;
        private readonly IFactory<IFollower, IFollowerCurrencyDigitsValueSource> _digits;
        private readonly IFactory<IFollower, IFollowerCurrencyNameValueSource> _currency;
        private readonly IUIThreadDispatcher _uiThread;

        public FollowerPagesFactory(INavigationService navigationService, ICopyingManagementService copyingManagementService,
            IFollowerFundsManagementService fundsManagementService, ISetEquityStopLossService setEquityStopLossService,
            IFollowerRepository followerRepository, IFollowerValuesFactory valuesFactory, IFactory<ICopyAccountSelectorItemsRepository> accountItemsFactory,
            IParentAccountCheckingService parentAccountCheckingService, IAvailableToRemoveValueSourceFactory availableToRemoveFactory,
            IEquityStopLossValueSourceFactory equityStopLossFactory, IFactory<IFollower, ISelectedAccountProvider, ICanRestartCopyValidator> restartValidatorFactory,
            IFollowerRoiService roiService, IFactory<IFollower, IFollowerCurrencyDigitsValueSource> digits,
            IFactory<IFollower, IFollowerCurrencyNameValueSource> currency, IUIThreadDispatcher uiThread)
        {
            _uiThread = uiThread;
            _navigationService = navigationService;
            _copyingManagementService = copyingManagementService;
            _fundsManagementService = fundsManagementService;
            _setEquityStopLossService = setEquityStopLossService;
            _followerRepository = followerRepository;
            _valuesFactory = valuesFactory;
            _accountItemsFactory = accountItemsFactory;
            _parentAccountCheckingService = parentAccountCheckingService;
            _availableToRemoveFactory = availableToRemoveFactory;
            _equityStopLossFactory = equityStopLossFactory;
            _restartValidatorFactory = restartValidatorFactory;
            _roiService = roiService;
            _digits = digits;
            _currency = currency;
        }

        /// <summary>
        /// A new provider keyed by the follower's Id and the follower repository is made on each
        /// call. The value-source factories receive this provider rather than the follower object.
        /// </summary>
        private IRepositoryItemProvider<IFollower> Provider(IFollower follower) => new RepositoryItemProvider<IFollower>(follower.Id, _followerRepository);

        /// <summary>
        /// Every call takes a FollowerValues from _valuesFactory, which builds a new bundle per
        /// call. It also takes a repository from _accountItemsFactory.Create.
        /// </summary>
        public IAddFundsViewModel CreateAddFunds(IFollower follower) =>
            new AddFundsViewModel(follower, _fundsManagementService, _navigationService, _valuesFactory.Create(follower), _accountItemsFactory.Create(), _parentAccountCheckingService, _uiThread);

        public IRemoveFundsViewModel CreateRemoveFunds(IFollower follower) =>
            new RemoveFundsViewModel(follower, _fundsManagementService, _navigationService, _valuesFactory.Create(follower),
                _availableToRemoveFactory.Create(Provider(follower)), _accountItemsFactory.Create(), _parentAccountCheckingService, _uiThread);

        public IStopCopyingViewModel CreateStopCopying(IFollower follower) =>
            new StopCopyingViewModel(follower, _copyingManagementService, _navigationService, _valuesFactory.Create(follower), _roiService);

        public IRestartCopyingViewModel CreateRestartCopying(IFollower follower) =>
            new RestartCopyingViewModel(follower, _copyingManagementService, _fundsManagementService, _navigationService, _valuesFactory.Create(follower),
                _accountItemsFactory.Create(), _parentAccountCheckingService, selected => _restartValidatorFactory.Create(follower, selected), _uiThread);

        public ISetEquityStopLossViewModel CreateSetEquityStopLoss(IFollower follower)
        {
            // One provider serves both the minimum and maximum stop-loss sources.
            var provider = Provider(follower);
            return new SetEquityStopLossViewModel(follower, _setEquityStopLossService, _navigationService, _valuesFactory.Create(follower),
                _equityStopLossFactory.CreateMinEquityStopLossValueSourceForFollower(provider), _equityStopLossFactory.CreateMaxEquityStopLossValueSource(provider));
        }

        /// <summary>
        /// Subtitle text for the stop-loss menu item. It is null when no threshold is set;
        /// otherwise it is the amount formatted with the follower's currency digits and currency
        /// name.
        /// </summary>
        private string EquityStopLoss(IFollower follower)
        {
            if (follower.EquityStopLossThreshold is not decimal threshold)
                return null;
            // The digits source is disposed through using when the method returns. The currency
            // source is disposed only when its runtime type implements IDisposable, after the text
            // has been built.
            using var digits = _digits.Create(follower);
            var currency = _currency.Create(follower);
            var text = CopyFormat.Money(threshold, digits.Value, currency.Value);
            (currency as IDisposable)?.Dispose();
            return text;
        }

        /// <summary>
        /// For Started, the items are add funds, remove funds, equity stop loss and stop copying,
        /// in that order. For Stopped, the only item is restart. Every other status gets an empty
        /// array, which hides all actions.
        /// </summary>
        public IReadOnlyList<IActionMenuItemViewModel> CreateActionMenuItems(IFollower follower)
        {
            switch (follower.FollowerStatus)
            {
                case FollowerStatus.Started:
                    return new IActionMenuItemViewModel[]
                    {
                        new AddFundsMenuItemViewModel(() => _navigationService.Navigate(CreateAddFunds(follower))),
                        new RemoveFundsMenuItemViewModel(() => _navigationService.Navigate(CreateRemoveFunds(follower))),
                        new SetEquityStopLossMenuItemViewModel(() => _navigationService.Navigate(CreateSetEquityStopLoss(follower)), EquityStopLoss(follower)),
                        new StopCopyingMenuItemViewModel(() => _navigationService.Navigate(CreateStopCopying(follower))),
                    };
                case FollowerStatus.Stopped:
                    return new IActionMenuItemViewModel[]
                    {
                        new RestartCopyingMenuItemViewModel(() => _navigationService.Navigate(CreateRestartCopying(follower))),
                    };
                default:
                    return System.Array.Empty<IActionMenuItemViewModel>();
            }
        }
    }
}
