using System;
using System.Globalization;
using Common.Domain.Application.Configuration;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Deals;
using Common.Domain.PromptReview;
using Common.Domain.Trading.Deals;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.PromptReview
{
    public interface IPromptReviewViewModel : IDialogViewModel
    {
        string Description { get; }
        IMobileCommand SubmitCommand { get; }
        IMobileCommand CancelCommand { get; }
    }

    /// <summary>
    /// Asks for a store review after a profitable trade (its profit in USD in the question). Showing it is recorded;
    /// Yes records the redirect and opens the app's store page (the build's MarketUrl); either answer closes the dialog.
    /// </summary>
    [Export(typeof(PromptReviewViewModel), InstanceKind.PerDependency)]
    public sealed class PromptReviewViewModel : NotifyPropertyChangedBase, IPromptReviewViewModel
    {
        public PromptReviewViewModel(PromptReviewParameters parameters, IBuildConfiguration buildConfiguration, IPromptReviewPersistenceService persistenceService,
            IBrowserService browserService, INavigationService navigationService)
        {
            Description = string.Format(MobileStrings.PromptReview_Description_0, parameters.ProfitInUsd.ToString("N2", CultureInfo.CurrentCulture));
            persistenceService.LastPromptReviewDialogShown = DateTime.UtcNow;
            SubmitCommand = new MobileCommand(() =>
            {
                persistenceService.AddRedirectDate(DateTime.UtcNow);
                navigationService.GoBack();
                browserService.OpenExternalBrowser(buildConfiguration.MarketUrl);
            });
            CancelCommand = new MobileCommand(navigationService.GoBack);
        }

        public string AnalyticScreenId => "PromptReview";
        public string Description { get; }
        public IMobileCommand SubmitCommand { get; }
        public IMobileCommand CancelCommand { get; }
    }

    /// <summary>
    /// Opens the review prompt when a position of the account signed in to closes with a profit, in USD, of at least the
    /// build's PromptReviewProfit, unless the prompt was shown before: the last time shown is kept by
    /// IPromptReviewPersistenceService, and the code gives no interval after which it would ask again (a choice).
    /// Started with the app while the build's ShowPromptReview is on.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(PromptReviewService))]
    public sealed class PromptReviewService
    {
        private static readonly ILogger Logger = LoggerFactory.GetClassLogger(nameof(PromptReviewService));
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IPromptReviewPersistenceService _persistenceService;
        private readonly IFluidOnBoardingDepositToUsdExchangerDecorator _toUsd;
        private readonly INavigationService _navigationService;
        private readonly Func<PromptReviewParameters, PromptReviewViewModel> _promptFactory;

        public PromptReviewService(IBuildConfiguration buildConfiguration, ILightDealRepository deals, IPromptReviewPersistenceService persistenceService,
            IFactory<IFluidOnBoardingDepositToUsdExchangerDecorator> toUsdFactory, INavigationService navigationService,
            Func<PromptReviewParameters, PromptReviewViewModel> promptFactory)
        {
            _buildConfiguration = buildConfiguration;
            _persistenceService = persistenceService;
            _toUsd = toUsdFactory.Create();
            _navigationService = navigationService;
            _promptFactory = promptFactory;
            deals.Received += OnPositionClosed;
        }

        private void OnPositionClosed(IClosingLightDeal deal)
        {
            if (!_toUsd.CanExchange)
                return;
            var profitInUsd = _toUsd.Exchange(deal.NetProfit);
            if (profitInUsd < _buildConfiguration.PromptReviewProfit)
                return;
            if (_persistenceService.LastPromptReviewDialogShown is { } shown)
            {
                Logger.Info(string.Format(CultureInfo.InvariantCulture, "Position {0} closed with {1:0.00} USD: the review prompt was shown at {2:u}", deal.PositionId, profitInUsd, shown));
                return;
            }
            Logger.Info(string.Format(CultureInfo.InvariantCulture, "Position {0} closed with {1:0.00} USD: the review prompt opens", deal.PositionId, profitInUsd));
            _navigationService.Navigate(_promptFactory(new PromptReviewParameters(profitInUsd)));
        }
    }
}
