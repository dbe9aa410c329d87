/*
 * Shows the partner's deals as a list. The constructor subscribes to the deals repository, asks it
 * for the last HistoryDays days when it can, and shows whatever it already holds. Every change of
 * the repository's items rebuilds the whole list, newest first, and raises Deals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Partner;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.History
{
    /// <summary>A deal of a referred trader that earned the partner a reward.</summary>
    public interface IPartnerDealViewModel
    {
        DateTime ExecutionTime { get; }

        long Account { get; }

        decimal Volume { get; }

        decimal Reward { get; }

        string SymbolName { get; }
    }

    public interface IPartnerHistoryTabViewModel : ITabViewModel, INotifyPropertyChanged
    {
        string DealExecutionTimeColumnHeader { get; }

        IReadOnlyList<IPartnerDealViewModel> Deals { get; }
    }

    public sealed class PartnerDealViewModel : IPartnerDealViewModel
    {
        /// <summary>
        /// Copies the deal once: Account comes from Login, Volume from FilledVolume and Reward from
        /// Total.
        /// </summary>
        public PartnerDealViewModel(PartnerDeal deal)
        {
            ExecutionTime = deal.ExecutionTime;
            Account = deal.Login;
            Volume = deal.FilledVolume;
            Reward = deal.Total;
            SymbolName = deal.SymbolName;
        }

        public DateTime ExecutionTime { get; }

        public long Account { get; }

        public decimal Volume { get; }

        public decimal Reward { get; }

        public string SymbolName { get; }
    }

    /// <summary>The partner's rewards of the last 30 days, deal by deal, newest first.</summary>
    [Export(typeof(PartnerHistoryTabViewModel))]
    [InstancePerDependency]
    public sealed class PartnerHistoryTabViewModel : NotifyPropertyChangedBase, IPartnerHistoryTabViewModel
    {
        public const int HistoryDays = 30;

        private readonly IPartnerDealsRepository _repository;

        public PartnerHistoryTabViewModel(IPartnerDealsRepository repository)
        {
            _repository = repository;
            // Subscribed before the request, so a reply that changes the items at once is not
            // missed.
            _repository.Items.Changed += Update;
            // One UTC instant serves both ends, so at 12:00 UTC the range starts at 12:00 UTC
            // thirty days earlier.
            var now = DateTime.UtcNow;
            if (_repository.CanRequestItems)
                _repository.RequestItems(now.AddDays(-HistoryDays), now);
            // Shows the items already held, even when no request could be made.
            Update();
        }

        public string Title => "History";

        /// <summary>The deal times are the server's, in UTC.</summary>
        public string DealExecutionTimeColumnHeader => $"{MobileStrings.Date} (UTC)";

        public IReadOnlyList<IPartnerDealViewModel> Deals { get; private set; }

        private void Update()
        {
            // Builds a new list each time, so bindings see a new object; deals with equal times
            // keep the repository's order.
            Deals = _repository.Items.OrderByDescending(deal => deal.ExecutionTime).Select(deal => (IPartnerDealViewModel)new PartnerDealViewModel(deal)).ToList();
            RaisePropertyChanged(nameof(Deals));
        }
    }
}
