using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Application.Configuration;
using Common.Domain.Partner;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.PartnerProgram;

namespace Mobile.ViewModels.Apps.Invite.InviteLink
{
    /// <summary>A product the partner invites to (a platform of the broker) with the referral link that leads to it.</summary>
    public interface ISponsorProductViewModel : INotifyPropertyChanged
    {
        string Name { get; }

        string Type { get; }

        string Link { get; }

        bool IsSelected { get; }

        IMobileCommand SelectCommand { get; }
    }

    public interface ISponsorProductsViewModel : INavigatableViewModel, INotifyPropertyChanged
    {
        IReadOnlyList<ISponsorProductViewModel> Products { get; }
    }

    public sealed class SponsorProductViewModel : NotifyPropertyChangedBase, ISponsorProductViewModel
    {
        private bool _isSelected;

        public SponsorProductViewModel(string name, string type, string link, Action<SponsorProductViewModel> select)
        {
            Name = name;
            Type = type;
            Link = link;
            SelectCommand = new MobileCommand(() => select(this));
        }

        public string Name { get; }

        public string Type { get; }

        public string Link { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public IMobileCommand SelectCommand { get; }

        /// <summary>
        /// The broker's platforms that a referral may lead to (the partner's allowed redirect targets), each
        /// with the partner's referral link redirecting to it; none while the user has no referral link.
        /// </summary>
        public static IReadOnlyList<SponsorProductViewModel> CreateProducts(IPartnerInfo partnerInfo, ICTraderIBParametersStorage ibParametersStorage, Action<SponsorProductViewModel> select)
        {
            var referralLink = ReferralLink.Create(partnerInfo, ibParametersStorage);
            if (referralLink == null)
                return new SponsorProductViewModel[0];
            return partnerInfo.RedirectDestinations
                              .Select(destination => new SponsorProductViewModel(destination.DisplayName, new Uri(destination.Url).Host,
                                  $"{referralLink}&redirect={Uri.EscapeDataString(destination.Url)}", select))
                              .ToList();
        }
    }

    /// <summary>The list to choose the product of the invite link from; choosing one goes back.</summary>
    public sealed class SponsorProductsViewModel : NotifyPropertyChangedBase, ISponsorProductsViewModel
    {
        public SponsorProductsViewModel(IReadOnlyList<ISponsorProductViewModel> products)
        {
            Products = products;
        }

        public string AnalyticScreenId => nameof(SponsorProductsViewModel);

        public IReadOnlyList<ISponsorProductViewModel> Products { get; }
    }
}
