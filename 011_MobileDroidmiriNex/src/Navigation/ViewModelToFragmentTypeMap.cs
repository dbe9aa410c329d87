/*
 * Pairs each screen's view model type with the view or dialog type that displays it, and answers
 * lookups for the navigation code. The pairs sit in one static dictionary, built once the first
 * time the class is used. The single lookup method first tries the exact type it is given, then
 * the interfaces that type implements, and throws when neither finds an entry. Each new screen's
 * view model must get an entry here, or navigating to it fails at run time. Several view models
 * share one view type, but no view model type may appear twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.AppleHiddenEmailPage;
using Mobile.ViewModels.Apps.Automate;
using Mobile.ViewModels.Apps.Blotter;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Apps.Blotter.Filter.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Apps.Blotter.Items.Autochartist;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details;
using Mobile.ViewModels.Apps.Blotter.Items.Target;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.CopyApp.Copying;
using Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.GeneralCard;
using Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements;
using Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds;
using Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying;
using Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment;
using Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails;
using Mobile.ViewModels.Apps.CopyApp.Help;
using Mobile.ViewModels.Apps.CopyApp.Positions;
using Mobile.ViewModels.Apps.CopyApp.Positions.Details;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Description;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Filter;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Apps.FundsManagementApp.Elronex;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Apps.Invite.InviteLink;
using Mobile.ViewModels.Apps.Invite.InviteTabs;
using Mobile.ViewModels.Apps.Invite.InvitedTraders;
using Mobile.ViewModels.Apps.Invite.Partner;
using Mobile.ViewModels.Apps.Invite.Settings;
using Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.News.Details;
using Mobile.ViewModels.Apps.TradeApp.News.Timeline;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Browser.HtmlViewer;
using Mobile.ViewModels.Browser.Internal;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.CId.Solsato;
using Mobile.ViewModels.CId.Elronex;
using Mobile.ViewModels.CId.WebView;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;
using Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details.Neutral;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Details;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Settings;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Elronex;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Dialogs;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Dialogs.BrokerIsSuspendedDialog;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;
using Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog;
using Mobile.ViewModels.Dialogs.ForgotPasswordDialog;
using Mobile.ViewModels.Dialogs.PromptReview;
using Mobile.ViewModels.Dialogs.SelectLanguageDialog;
using Mobile.ViewModels.Dialogs.ShareAccountDialog;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.MaintenanceMode;
using Mobile.ViewModels.PartnerProgram.PartnerCenter;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions;
using Mobile.ViewModels.PartnerProgram.SimpleShare;
using Mobile.ViewModels.PlatformDeactivatedPage;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.Settings.AssetsSettings;
using Mobile.ViewModels.Settings.ContactForm;
using Mobile.ViewModels.Settings.QuickTrade;
using Mobile.ViewModels.Settings.QuickTrade.Elronex;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using Mobile.ViewModels.TestTools;
using Mobile.ViewModels.TestTools.Memory;
using Mobile.ViewModels.TestTools.MemoryTraffic;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels;
using Mobile.ViewModels.TestTools.StartupPerformance;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents;
using Mobile.Droid.ViewModels.AgreementConfirm;
using Mobile.Droid.ViewModels.Apps.ChatApp.Attachments;
using Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.Droid.ViewModels.Chart;
using Mobile.Droid.ViewModels.Dialogs;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.Droid.ViewModels.TestTools.Flags;
using Mobile.Droid.miriNex.Infrastructure.Dialogs;
using Mobile.Droid.miriNex.TestInstrumentation.AllFlags;
using Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport;
using Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport.Tabs;
using Mobile.Droid.miriNex.TestInstrumentation.Startup;
using Mobile.Droid.miriNex.TestInstrumentation.Startup.Tabs;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Account;
using Mobile.Droid.miriNex.Views.Account.ManageAccounts;
using Mobile.Droid.miriNex.Views.AppleHiddenEmailPage;
using Mobile.Droid.miriNex.Views.Apps.Automate;
using Mobile.Droid.miriNex.Views.Apps.ChatApp;
using Mobile.Droid.miriNex.Views.Apps.CopyApp;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.AddFunds;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.Details;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.Details.Tabs.Performance;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.EmailStatements;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.RemoveFunds;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.RestartCopying;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.SelectInvestment;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.SetEquityStopLoss;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.StartCopying;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.StopCopying;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.DealsHistory;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.DealsHistory.Details;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Help;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Positions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Positions.Details;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Description;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List.Filter;
using Mobile.Droid.miriNex.Views.Apps.FundsManagementApp;
using Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Deposit;
using Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Elronex;
using Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Withdrawal;
using Mobile.Droid.miriNex.Views.Apps.Invite;
using Mobile.Droid.miriNex.Views.Apps.Invite.InviteLink;
using Mobile.Droid.miriNex.Views.Apps.Invite.InvitedTraders;
using Mobile.Droid.miriNex.Views.Apps.Invite.Partner;
using Mobile.Droid.miriNex.Views.Apps.Invite.Settings;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Autochartists;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Bonuses;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.MarketDepth;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News.Details;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder.Elronex;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Modify;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.TradeTabs;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Transactions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists;
using Mobile.Droid.miriNex.Views.Blotter;
using Mobile.Droid.miriNex.Views.Blotter.BrokerMessages.Details;
using Mobile.Droid.miriNex.Views.Blotter.Filter;
using Mobile.Droid.miriNex.Views.Browser;
using Mobile.Droid.miriNex.Views.CId;
using Mobile.Droid.miriNex.Views.CId.Solsato;
using Mobile.Droid.miriNex.Views.CId.Elronex;
using Mobile.Droid.miriNex.Views.CId.WebViewLogin;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Chart.Drawings.Settings;
using Mobile.Droid.miriNex.Views.Chart.Drawings.Settings.Levels;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options;
using Mobile.Droid.miriNex.Views.Chart.Indicators;
using Mobile.Droid.miriNex.Views.Chart.Indicators.AddIndicator;
using Mobile.Droid.miriNex.Views.Chart.Options;
using Mobile.Droid.miriNex.Views.Chart.PriceAlerts;
using Mobile.Droid.miriNex.Views.Chart.Settings.Period;
using Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp.Details;
using Mobile.Droid.miriNex.Views.Chart.Targets.Settings;
using Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral.Details;
using Mobile.Droid.miriNex.Views.Chart.Tutorial;
using Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom;
using Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Standard;
using Mobile.Droid.miriNex.Views.MaintenanceMode;
using Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter;
using Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.History;
using Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Refer;
using Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Referrals;
using Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Transactions;
using Mobile.Droid.miriNex.Views.PartnerProgram.SimpleShare;
using Mobile.Droid.miriNex.Views.PlatformDeactivated;
using Mobile.Droid.miriNex.Views.ProfileManagement;
using Mobile.Droid.miriNex.Views.PromptReview;
using Mobile.Droid.miriNex.Views.Settings;
using Mobile.Droid.miriNex.Views.Settings.Alerts;
using Mobile.Droid.miriNex.Views.Settings.ContactForm;
using Mobile.Droid.miriNex.Views.Settings.QuickTradeSettings;
using Mobile.Droid.miriNex.Views.Symbols.AffectedSymbols;
using Mobile.Droid.miriNex.Views.TestTools;
using Mobile.Droid.miriNex.Views.TestTools.Memory;

namespace Mobile.Droid.miriNex.Navigation
{
    /// <summary>
    /// Holds no state other than the dictionary, so lookups never change anything. A lookup can run
    /// from any thread once the class is initialised, because the dictionary is only read after its
    /// initializer finishes. The #region blocks are only for reading the source: the dictionary
    /// ignores them, and "Settings" and "Create Order" each appear as two separate regions with
    /// different keys. A new entry can go in any region. Only its key must be unique across the
    /// whole initializer.
    /// </summary>
    public static class ViewModelToFragmentTypeMap
    {
        // ReSharper disable once ArrangeObjectCreationWhenTypeNotEvident
        private static readonly Dictionary<Type, Type> _map = new Dictionary<Type, Type>
        {
            #region TradeApp

            {typeof (TradeAppViewModel), typeof (TradeAppView)},
            
            #endregion

            #region CAlgo.ID

            {typeof (CIdLoginViewModel), typeof(CIdLoginView)},
            {typeof(CIdCreateAccountViewModel), typeof(CIdCreateAccountView)},
            {typeof (SolsatoAuthenticationViewModel), typeof (SolsatoAuthenticationView)},
            {typeof(OAuthWebViewSignInViewModel), typeof(OAuthWebViewSignInView)},
            
            #endregion

            #region Account

            {typeof (CreateDemoAccountViewModel), typeof (CreateDemoAccountView)},
            {typeof (CreateLiveAccountViewModel), typeof (CreateLiveAccountView)},
            {typeof (ManageProfileViewModel), typeof (ManageProfileView)},
            {typeof (TradingAccountsViewModel), typeof (TradingAccountsView)},
            
            #endregion
            
            #region Chart Indicators

            {typeof (IndicatorCollectionViewModel), typeof (IndicatorCollectionView)},
            {typeof(ChartOptionsPageViewModel), typeof(ChartOptionListView) },
            {typeof(PhoneFullScreenChartViewModel), typeof(FullScreenChartView) },
            
            #endregion

            #region Deal Details

            {typeof(DealDetailsViewModel), typeof(DealDetailsView)},
            {typeof(CopyDealDetailsPageViewModel), typeof(CopyDealDetailsView)},
            {typeof(CIdPositionDetailsPageViewModel), typeof(CIdPositionDetailsPageView)},

            #endregion
            
            #region Modify Pending Order

            {typeof (ModifyPendingOrderViewModel), typeof (ModifyPendingOrderView)},

            #endregion

            #region Set Price Alerts

            {typeof (CreateNewAlertViewModel), typeof (CreateNewAlertView)},
            
            #endregion

            #region FindAndAddSymbolTree

            {typeof(FindAndAddSymbolTreeViewModel), typeof(FindAndAddSymbolTreeView)},

            #endregion
            
            #region History Filter

            {typeof(HistoryFilterViewModel), typeof(HistoryFilterView)},

            #endregion
            
            #region AddIndicator

            {typeof(AddIndicatorViewModel), typeof(AddIndicatorView)},

            #endregion
            
            #region Close Filtered Positions

            {typeof(CloseFilteredPositionsViewModel), typeof(CloseFilteredPositionsView)},
            {typeof(ExtendedCloseFilteredPositionsViewModel), typeof(ExtendedCloseFilteredPositionsView)},

            #endregion

            #region Edit Watchlist

            {typeof(EditWatchlistViewModel), typeof(EditWatchlistView)},

            #endregion
            
            #region Settings

            {typeof (SettingsViewModel), typeof (SettingsView)},
            
            #endregion
            
            #region Create Order

            {typeof(CreateOrderViewModel), typeof(CreateOrderView)},
            
            #endregion

            #region Modify Position

            {typeof (ModifyPositionTabbedViewModel), typeof (ModifyPositionTabbedView)},
            
            #endregion

            #region Symbol Overview

            {typeof(SymbolOverviewViewModel), typeof(SymbolOverviewView)},
            
            #endregion

            #region Settings

            {typeof(DroidAlertsSettingsTabViewModel), typeof(AlertsSettingsTabView)},
            {typeof(GenericQuickTradeSettingsTabViewModel), typeof(QuickTradeSettingsView)},
            {typeof(GeneralSettingsTabViewModel), typeof(GeneralSettingsTabView) },

            #endregion

            #region Menu

            {typeof(ModifyPositionProtectTabViewModel), typeof(ModifyPositionProtectTabView)},
            {typeof(ModifyPositionMainTabViewModel), typeof(ModifyPositionMainTabView)},
            {typeof(ModifyPositionDetailsTabViewModel), typeof(ModifyPositionDetailsView)},
            {typeof(ModifyPositionChartTabViewModel), typeof(ModifyPositionChartTabView)},
            {typeof(SymbolOverviewRegularTradeMainTabViewModel), typeof(SymbolOverviewRegularTradeMainTabView)},
            {typeof(SymbolOverviewQuickTradeMainTabViewModel), typeof(SymbolOverviewQuickTradeMainTabView)},
            {typeof(WatchlistTabViewModel), typeof(WatchlistTabView)},
            {typeof(MainOrdersTabViewModel), typeof(MainOrdersTabView)},
            {typeof(MainPositionsTabViewModel), typeof(MainPositionsTabView)},
            {typeof(MainPriceAlertsTabViewModel), typeof(MainPriceAlertsTabView)},
            {typeof(MainHistoryTabViewModel), typeof(MainHistoryTabView)},
            {typeof(SymbolOrdersTabViewModel), typeof(SymbolOrdersTabView)},
            {typeof(SymbolPositionsTabViewModel), typeof(SymbolPositionsTabView)},
            {typeof(SymbolPriceAlertsTabViewModel), typeof(SymbolPriceAlertsTabView)},
            {typeof(SymbolHistoryTabViewModel), typeof(SymbolHistoryTabView)},
            {typeof(TransactionsTabViewModel), typeof(TransactionsTabView)},
            {typeof(BonusesTabViewModel), typeof(BonusesTabView)},

            #endregion
            
            #region Kyc

            {typeof(ActivateAccountViewModel), typeof(ActivateAccountView)},

            #endregion
            
            #region Blotter

            {typeof(FilterEventsViewModel), typeof(FilterEventsView)},
            {typeof(TradingCentralSymbolAliasesViewModel), typeof(BlotterFilterSettingsView)},
            {typeof(AutochartistSymbolAliasesViewModel), typeof(BlotterFilterSettingsView)},
            {typeof(BrokerMessagesViewModel), typeof(BlotterFilterSettingsView)},
            
            #endregion

            #region Dialogs

            {typeof(DuplicatePopularMarketWatchlistDialogFragmentViewModel), typeof(DuplicatePopularMarketWatchlistDialogFragment)},
            {typeof(EulaViewModel), typeof(EulaDialogFragment)},
            {typeof(SortStrategyProvidersDialogFragmentViewModel), typeof(SortStrategyProvidersDialogFragment)},
            {typeof(DroidChatAttachmentSourcePickerViewModel), typeof(ChatAttachmentSourcePickerView)},

            {typeof(ModelessConfirmationDialogFragmentViewModel), typeof(ModelessConfirmationDialogFragment)},
            {typeof(PriceAlertDialogViewModel), typeof(ModelessConfirmationDialogFragment)},
            {typeof(ModalConfirmationDialogFragmentViewModel), typeof(ModalConfirmationDialogFragment)},
            {typeof(BrokerIsSuspendedDialogViewModel), typeof(BrokerIsSuspendedDialogFragment)},
            {typeof(ChartTutorialConfirmationDialogFragmentViewModel), typeof(ChartTutorialConfirmationDialogFragment)},
            {typeof(ISelectLanguageDialogViewModel), typeof(SelectLanguageDialogFragment)},
            

            #endregion

            #region TestTools

            {typeof(ReproduceIssuesViewModel), typeof(ReproduceIssuesView)},
            {typeof(StartupPerformanceTestToolViewModel), typeof(StartupPerformanceTestToolView)},
            {typeof(MemoryTrafficReportTestToolViewModel), typeof(MemoryTrafficReportTestToolView)},

            #endregion

            #region Apps
            
            {typeof(FundsManagementViewModel), typeof(FundsManagementAppView)},
            {typeof(CopyAppViewModel), typeof(CopyAppView)},
            {typeof(BlotterAppViewModel), typeof(BlotterAppView)},
            {typeof(ChatAppViewModel), typeof(ChatAppView)},
            
            #endregion

            #region Create Order

            {typeof(NewMarketOrderTabViewModel), typeof (NewMarketOrderTabView)},
            {typeof(NewStopLimitPendingOrderTabViewModel), typeof (NewStopLimitPendingOrderTabView)},
            {typeof(NewStopPendingOrderTabViewModel), typeof (NewStopPendingOrderTabView)},
            {typeof(NewLimitPendingOrderTabViewModel), typeof (NewLimitPendingOrderTabView)},
            {typeof(ElronexNewDealTicketTabViewModel), typeof (ElronexNewDealTicketTabView)},
            {typeof(ElronexResetPasswordViewModel), typeof(ElronexResetPasswordView)},
            {typeof(DepositTabViewModel), typeof(DepositTabView)},
            {typeof(WithdrawalTabViewModel), typeof(WithdrawalTabView)},
            {typeof(ElronexCreateAccountViewModel), typeof(ElronexCreateAccountView)},
            {typeof (ElronexLoginViewModel), typeof (ElronexLoginView)},
            {typeof (ElronexQuickDepositViewModel), typeof (ElronexQuickDepositView)},
            {typeof (PartnerHistoryTabViewModel), typeof (PartnerHistoryTabView)},
            {typeof (ReferTabViewModel), typeof (ReferTabView)},
            {typeof (ReferralCollectionViewModel), typeof (ReferralCollectionTabView)},
            {typeof (SimpleShareViewModel), typeof (SimpleShareView)},
            {typeof (MaintenanceModeViewModel), typeof (MaintenanceModeView)},
            {typeof (PartnerCenterViewModel), typeof(TabbedShareView)},
            {typeof (PartnerTransactionCollectionViewModel), typeof(PartnerTransactionCollectionTabView)},
            {typeof(ElronexQuickTradeSettingsTabViewModel), typeof(ElronexQuickTradeSettingsTabView) },
            {typeof(AssetsSettingsTabViewModel), typeof(AssetsSettingsTabView) },
            {typeof(AddFundsViewModel), typeof (AddFundsView)},
            {typeof(RemoveFundsViewModel), typeof (RemoveFundsView)},
            {typeof(StopCopyingViewModel), typeof (StopCopyingView)},
            {typeof(DrawingCollectionViewModel), typeof(DrawingCollectionView) },
            {typeof(BecomeStrategyProviderPageViewModel), typeof(BecomeStrategyProviderView) },
            {typeof(CopyHelpViewModel), typeof(CopyHelpView) },
            {typeof(CopyingTabViewModel), typeof(CopyingTabView) },
            {typeof(StrategyProviderOverviewTabViewModel), typeof(StrategyProviderOverviewTabView) },
            {typeof(StrategyProviderDescriptionTabViewModel), typeof(StrategyProviderDescriptionTabView) },
            {typeof(CopyPositionsTabViewModel), typeof(CopyPositionsTabView)},
            {typeof(StrategyProviderDetailsTabbedViewModel), typeof(StrategyProviderDetailsTabbedView) },
            {typeof(FollowerPerformanceTabViewModel), typeof(FollowerPerformanceTabView) },
            {typeof(FollowerDetailsViewModel), typeof(FollowerDetailsView) },
            {typeof(NewsTimelineViewModel), typeof(NewsTimelineView) },
            {typeof(SetEquityStopLossViewModel), typeof(SetEquityStopLossView) },
            {typeof(StartCopyingViewModel), typeof(StartCopyingView) },
            {typeof(NewsDetailsViewModel), typeof(NewsDetailsView) },
            { typeof(FilteredStrategyProvidersTabViewModel), typeof(FilteredStrategyProvidersTabView) },
            { typeof(FavoriteStrategyProvidersTabViewModel), typeof(FavoriteStrategyProvidersTabView) },
            { typeof(AutochartistDetailsViewModel), typeof(AutochartistDetailsView) },
            { typeof(StrategyProvidersFilterViewModel), typeof(StrategyProvidersFilterView) },
            { typeof(TradingCentralTargetDetailsViewModel), typeof(TradingCentralTargetDetailsView) },
            { typeof(BbspNeutralTargetDetailsScreenViewModel), typeof(BbspNeutralTargetDetailsView) },
            { typeof(BbspLongShortTargetDetailsScreenViewModel), typeof(BbspLongShortTargetDetailsView) },
            { typeof(TargetSettingsViewModel), typeof(TargetSettingsView) },
            {typeof(MarketDepthPageViewModel),typeof(MarketDepthView)},
            {typeof(AffectedSymbolListViewModel),typeof(AffectedSymbolListView)},
            {typeof(PeriodSelectorTabbedViewModel), typeof(PeriodSelectorTabbedView)},
            {typeof(PeriodSelectorStandardTabViewModel), typeof(PeriodSelectorStandardTabView)},
            {typeof(PeriodSelectorHeikinAshiTabViewModel), typeof(PeriodSelectorHeikinAshiTabView)},
            {typeof(PeriodSelectorTickTabViewModel), typeof(PeriodSelectorTickTabView)},
            {typeof(PeriodSelectorRenkoTabViewModel), typeof(PeriodSelectorRenkoTabView)},
            {typeof(PeriodSelectorRangeTabViewModel), typeof(PeriodSelectorRangeTabView)},
            {typeof(PromptReviewViewModel), typeof(PromptReviewDialogFragment)},

            {typeof(BrowserViewModel), typeof(BrowserView)},
            {typeof(AppleHiddenEmailPageViewModel), typeof(AppleHiddenEmailPageView)},
            {typeof(HtmlViewerViewModel), typeof(HtmlViewerView)},
            {typeof(ShowFavoriteChartFramePeriodsDialogFragmentViewModel), typeof(ShowFavoriteChartFramePeriodsDialogFragment)},

            {typeof(IForgotPasswordDialogViewModel), typeof(ForgotPasswordDialogFragment)},
            {typeof(CreateFirstAccountInBrowserDialogViewModel), typeof(CreateFirstAccountInBrowserDialogFragment)},

            {typeof(ChartTutorialDialogFragmentViewModel), typeof(ChartTutorialDialogFragment)},
            {typeof(EmailStatementsViewModel), typeof(EmailStatementsView)},

            {typeof(StartupPerformanceTestToolFullLogTabViewModel), typeof(StartupPerformanceTestToolFullLogTabView)},
            {typeof(StartupPerformanceTestToolCriticalEventsTabViewModel), typeof(StartupPerformanceTestToolCriticalEventsTabView)},
            {typeof(StartupPerformanceTestToolContainerEventsTabViewModel), typeof(StartupPerformanceTestToolContainerEventsTabView)},
            {typeof(StartupPerformanceTestToolHotspotEventsTabViewModel), typeof(StartupPerformanceTestToolHotspotEventsTabView)},
            {typeof(StartupPerformanceTestToolBootstrapEventsTabViewModel), typeof(StartupPerformanceTestToolBootstrapEventsTabView)},
            {typeof(StartupPerformanceTestToolUIEventsTabViewModel), typeof(StartupPerformanceTestToolUIEventsTabView)},
            {typeof(PerformanceMeasureDetailsViewModel), typeof(PerformanceMeasureDetailsView)},
            {typeof(MemoryTrafficReportTestToolAllocationsTabViewModel), typeof(MemoryTrafficReportTestToolAllocationsTabView)},
            {typeof(MemoryTrafficReportTestToolUnboundViewModelsTabViewModel), typeof(MemoryTrafficReportTestToolUnboundViewModelsTabView)},
            {typeof(MemoryTrafficAllocationDetailsViewModel), typeof(MemoryTrafficAllocationDetailsView)},

            {typeof(BlotterAutochartistDetailsViewModel), typeof(AutochartistDetailsView)},
            {typeof(BlotterTargetDetailsViewModel), typeof(TradingCentralTargetDetailsView)},

            {typeof(SelectInvestmentDialogFragmentViewModel), typeof(SelectInvestmentDialogFragment)},

            {typeof(MemoryReportViewModel), typeof(MemoryReportView)},

            {typeof(ShowAffectedSymbolsHtmlViewModel), typeof(ShowAffectedSymbolsHtmlView)},
            {typeof(CreateOrderHtmlViewModel), typeof(CreateOrderDetailsHtmlView)},

            {typeof(ShareAccountDialogViewModel), typeof(ShareAccountDialogFragment)},
            {typeof(ICreateCrossBrokerAccountViewModel), typeof(CreateCrossBrokerAccountView)},
            {typeof(ChartPriceAlertsViewModel), typeof(PriceAlertsView)},
            {typeof(RestartCopyingViewModel), typeof(RestartCopyingView)},
            {typeof(CopyDealsHistoryTabViewModel), typeof(CopyDealsHistoryTabView)},
            { typeof(DroidCustomColorPickerPageViewModel), typeof(CustomColorPickerDialogView) },
            { typeof(DroidStandardColorPickerPageViewModel), typeof(StandardColorPickerDialogView) },
            { typeof(ITestToolsViewModel), typeof(TestToolsView) },
            {typeof(ChartDrawingsSetUpSwitcherViewModel),typeof(ChartDrawingsSetUpSwitcherDialogFragment)},
            {typeof(IDrawingLevelsListViewModel),typeof(DrawingLevelsListView)},
            { typeof(ChartOptionsSheetPage1ViewModel), typeof(ChartOptionsSheetPage1View) },
            { typeof(StartCopyingWarningPageViewModel), typeof(StartCopyingWarningView) },
            { typeof(ChartOptionsSheetPage2ViewModel), typeof(ChartOptionsSheetPage2View) },
            {typeof(AutomateAppViewModel),typeof(AutomateAppView)},
            {typeof(InviteAppViewModel),typeof(InviteAppView)},
            {typeof(InviteLinkTabViewModel),typeof(InviteLinkTabView)},
            {typeof(SettingsTabViewModel),typeof(SettingsTabView)},
            {typeof(PartnerTabViewModel),typeof(PartnerTabView)},
            {typeof(InvitedTradersTabViewModel),typeof(InvitedTradersTabView)},
            {typeof(SponsorProductsViewModel),typeof(SponsorProductsView)},
            {typeof(PlatformDeactivatedViewModel), typeof(PlatformDeactivatedView) },
            {typeof(ContactFormViewModel), typeof(ContactFormView) },

            #endregion
        };

        /// <summary>
        /// Returns the view type registered for viewModelType. The exact entry wins: if the class
        /// itself is a key, interface keys are never consulted, even when one of its interfaces is
        /// also registered. When more than one of its interfaces is registered, Any stops at the
        /// first match in the array from GetInterfaces, and that array has no fixed order. Keep
        /// such types to one registered interface so the result does not depend on that order. Some
        /// different keys give the same result, e.g. TradingCentralSymbolAliasesViewModel and
        /// BrokerMessagesViewModel both give BlotterFilterSettingsView, so callers cannot recover
        /// the view model type from the answer.
        /// </summary>
        public static Type GetFragmentTypeForViewModel(Type viewModelType)
        {
            // Gets its value from the out argument of the first TryGetValue and, when that misses,
            // from the lambda that captures it. Each failed TryGetValue inside Any sets it back to
            // null. A successful one makes Any return true at once, so the found value is kept.
            // Trace: a class not itself registered that implements IForgotPasswordDialogViewModel
            // and one unregistered interface. The exact lookup sets null, the unregistered
            // interface sets null, then the registered one sets ForgotPasswordDialogFragment and
            // the search stops. Every value in the dictionary is a typeof expression, so a found
            // result is never null.
            Type fragmentType;

            // The lookup matches the exact Type object passed in, then the interfaces it implements:
            // some keys are interfaces (ISelectLanguageDialogViewModel, IForgotPasswordDialogViewModel,
            // ICreateCrossBrokerAccountViewModel, ITestToolsViewModel, IDrawingLevelsListViewModel)
            // while the back stack holds the class of the object navigated to. A subclass of a
            // registered class still needs its own entry. A null viewModelType never reaches the
            // throw: Dictionary.TryGetValue rejects a null key with ArgumentNullException, so
            // callers must hand in a real Type.
            if (!_map.TryGetValue(viewModelType, out fragmentType) && !viewModelType.GetInterfaces().Any(i => _map.TryGetValue(i, out fragmentType)))
            {
                // Reached only when the exact type and every interface it implements miss the
                // dictionary. Base classes are not searched, so a registered base class does not
                // help a derived view model. The message shows the type through its ToString,
                // which for an ordinary class is its namespace-qualified name. It also names this
                // class as the place to add the missing pair. The exception is thrown at
                // navigation time, not at startup, so an unregistered view model only shows up
                // when its screen is first opened.
                throw new ArgumentException(
                    $"Cannot find fragment type for viewModel: {viewModelType}. Register new view models in {nameof(ViewModelToFragmentTypeMap)}");
            }

            // Hands back the Type object itself, not an instance. Creating and showing the view is
            // left to the caller. The same view type comes back on every call for a given key,
            // because the dictionary is never changed after it is built. Two calls with view
            // models that share a view, such as PriceAlertDialogViewModel and
            // ModelessConfirmationDialogFragmentViewModel, both get
            // ModelessConfirmationDialogFragment.
            return fragmentType;
        }
    }
}
