/*
 * Shows the referred traders. The constructor subscribes to the repository, asks it for its items
 * when it can, and shows what it already holds. Each change rebuilds the list in the repository's
 * order and recomputes both totals from it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Partner;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals
{
    /// <summary>A referred account and its trading volumes of the last 30 days.</summary>
    public interface IReferralViewModel
    {
        int Login { get; }

        decimal MonthlyVolumeInUsd { get; }

        decimal GroupMonthlyVolumeInUsd { get; }
    }

    public interface IReferralCollectionViewModel : ITabViewModel, INotifyPropertyChanged
    {
        IReadOnlyList<IReferralViewModel> Referrals { get; }
    }

    public sealed class ReferralViewModel : IReferralViewModel
    {
        /// <summary>
        /// Copies the trader's login and both volumes once; later changes arrive as new instances
        /// through Update.
        /// </summary>
        public ReferralViewModel(IIntroducedTrader trader)
        {
            Login = trader.Login;
            MonthlyVolumeInUsd = trader.MonthlyVolumeInUsd;
            GroupMonthlyVolumeInUsd = trader.GroupMonthlyVolumeInUsd;
        }

        public int Login { get; }

        public decimal MonthlyVolumeInUsd { get; }

        public decimal GroupMonthlyVolumeInUsd { get; }
    }

    /// <summary>The partner's referred traders with their volumes, and the totals under them.</summary>
    [Export(typeof(ReferralCollectionViewModel))]
    [InstancePerDependency]
    public sealed class ReferralCollectionViewModel : NotifyPropertyChangedBase, IReferralCollectionViewModel
    {
        private readonly IIntroducedTradersRepository _repository;

        public ReferralCollectionViewModel(IIntroducedTradersRepository repository)
        {
            _repository = repository;
            // Subscribed before the request, so items that arrive at once still reach Update.
            _repository.Items.Changed += Update;
            if (_repository.CanRequestItems)
                _repository.RequestItems();
            Update();
        }

        public string Title => "Referrals";

        public IReadOnlyList<IReferralViewModel> Referrals { get; private set; }

        public decimal TotalMonthlyVolumeInUsd { get; private set; }

        public decimal TotalGroupMonthlyVolumeInUsd { get; private set; }

        private void Update()
        {
            Referrals = _repository.Items.Select(trader => (IReferralViewModel)new ReferralViewModel(trader)).ToList();
            // Sums over the list just built, so volumes 1000 and 250.5 give 1250.5, and an empty
            // list gives 0.
            TotalMonthlyVolumeInUsd = Referrals.Sum(referral => referral.MonthlyVolumeInUsd);
            TotalGroupMonthlyVolumeInUsd = Referrals.Sum(referral => referral.GroupMonthlyVolumeInUsd);
            // An empty property name tells bindings that every property changed, which covers the
            // list and both totals in one event.
            RaisePropertyChanged(string.Empty);
        }
    }
}
