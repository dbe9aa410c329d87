/*
 * Adapts the shared duplicate-watchlist view model to an Android dialog. The class passes every
 * dependency unchanged to DuplicatePopularMarketWatchlistViewModel and adds only the analytics
 * screen id. The interface joins the shared view model contract with the dialog contract, and the
 * view model module registers the class under both interfaces.
 */
using Core.Framework.Extension.Threading;
using Common.Domain.CId.Watchlist;
using Common.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// No members of its own; it exists so one registration can satisfy both the shared contract
    /// and the dialog contract.
    /// </summary>
    public interface IDuplicatePopularMarketWatchlistDialogFragmentViewModel : IDuplicatePopularMarketWatchlistViewModel, IDialogViewModel
    {
    }

    /// <summary>The dialog that copies a read-only popular watchlist under a new name.</summary>
    public class DuplicatePopularMarketWatchlistDialogFragmentViewModel : DuplicatePopularMarketWatchlistViewModel, IDuplicatePopularMarketWatchlistDialogFragmentViewModel
    {
        public DuplicatePopularMarketWatchlistDialogFragmentViewModel(IWatchlistModel source, IAllWatchlistRepository allWatchlistRepository, ICurrentWatchlistRepository currentWatchlistRepository,
                                                                      IWatchlistManagerService watchlistManagerService, IWatchlistDuplicatedNotificationService duplicatedNotificationService,
                                                                      INavigationService navigationService, IMainThreadDispatcher mainThread)
            : base(source, allWatchlistRepository, currentWatchlistRepository, watchlistManagerService, duplicatedNotificationService, navigationService, mainThread)
        {
        }

        /// <summary>
        /// Fixed id reported as this dialog's analytics screen, the same for every instance.
        /// </summary>
        public string AnalyticScreenId => "DuplicatePopularMarketWatchlist";
    }
}
