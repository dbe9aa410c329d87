/*
 * Backs a dialog that copies a watchlist under a name the user types. The name starts as the
 * source's own name; if the source is among the repository's watchlists, that name fails the
 * uniqueness check until it is edited. Submit trims the name, takes a broker name from the first
 * dynamic watchlist, and asks the manager service, on the main thread, to create a watchlist
 * holding the source's symbols. On success the new list becomes current and the duplicated
 * notification is raised. The dialog goes back at once, without waiting for that result.
 */
using Core.Container.Attributes;
using System;
using System.Linq;
using Common.Domain.CId.Watchlist;
using Common.Domain.Watchlist;
using Core.Binding.Core;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    public interface IDuplicatePopularMarketWatchlistViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        string Name { get; set; }
        string Description { get; }
        IMobileCommand CancelCommand { get; }
        IMobileCommand SubmitCommand { get; }
    }

    /// <summary>
    /// Copies a read-only (popular markets) watchlist under a new name into the user's watchlists, which can then
    /// be edited; the copy becomes the current watchlist once created.
    /// </summary>
    [Export(typeof(IDuplicatePopularMarketWatchlistViewModel), InstanceKind.PerDependency)]
    public class DuplicatePopularMarketWatchlistViewModel : NotifyPropertyChangedBase, IDuplicatePopularMarketWatchlistViewModel
    {
        private readonly IWatchlistModel _source;
        private readonly IAllWatchlistRepository _allWatchlistRepository;
        private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
        private readonly IWatchlistManagerService _watchlistManagerService;
        private readonly IWatchlistDuplicatedNotificationService _duplicatedNotificationService;
        private readonly INavigationService _navigationService;
        private readonly IMainThreadDispatcher _mainThread;
        private readonly MobileCommand _submitCommand;
        private string _name;

        public DuplicatePopularMarketWatchlistViewModel(IWatchlistModel source, IAllWatchlistRepository allWatchlistRepository, ICurrentWatchlistRepository currentWatchlistRepository,
                                                        IWatchlistManagerService watchlistManagerService, IWatchlistDuplicatedNotificationService duplicatedNotificationService,
                                                        INavigationService navigationService, IMainThreadDispatcher mainThread)
        {
            _source = source;
            _allWatchlistRepository = allWatchlistRepository;
            _currentWatchlistRepository = currentWatchlistRepository;
            _watchlistManagerService = watchlistManagerService;
            _duplicatedNotificationService = duplicatedNotificationService;
            _navigationService = navigationService;
            _mainThread = mainThread;
            _name = source.Name;
            CancelCommand = new MobileCommand(navigationService.GoBack);
            // Submit is enabled only while IsNameValid holds; the Name setter is what makes the
            // command re-query it.
            _submitCommand = new MobileCommand(Submit, () => IsNameValid);
        }

        public string Name
        {
            get => _name;
            set
            {
                // CanExecute is re-queried only when SetProperty reports that the stored name
                // actually changed.
                if (SetProperty(ref _name, value))
                    _submitCommand.RaiseCanExecuteChanged();
            }
        }

        public string Description => MobileStrings.DuplicatePopularMarketWatchlistDialogView_CopyItUnderANewNameToEditIt;

        /// <summary>A name is needed, and one no other watchlist has.</summary>
        public bool IsNameValid => !string.IsNullOrWhiteSpace(_name)
                                   && !_allWatchlistRepository.Items.Any(w => string.Equals(w.Name, _name.Trim(), StringComparison.OrdinalIgnoreCase));

        public IMobileCommand CancelCommand { get; }

        public IMobileCommand SubmitCommand => _submitCommand;

        private void Submit()
        {
            // Null when the repository holds no dynamic watchlist, because FirstOrDefault over
            // strings then gives the default.
            var brokerName = _allWatchlistRepository.Items.OfType<IDynamicWatchlistModel>().Select(w => w.BrokerName).FirstOrDefault();
            // Trimmed and captured before dispatch, so later edits to Name cannot change what gets
            // created.
            var name = _name.Trim();
            // The watchlists are the main thread's; a command runs on the UI thread.
            _mainThread.ExecuteAsync(() => _watchlistManagerService.CreateWatchlist(name, brokerName, _source.Symbols ?? Array.Empty<string>())
                                    .Completed += result =>
                                    {
                                        // A failed creation does nothing here: no message is shown
                                        // and the current watchlist stays as it was.
                                        if (result.Succeed)
                                        {
                                            _currentWatchlistRepository.Current = result.Value;
                                            _duplicatedNotificationService.RaiseDuplicated();
                                        }
                                    });
            // Runs right away, before the queued creation has necessarily run on the main thread.
            _navigationService.GoBack();
        }
    }
}
