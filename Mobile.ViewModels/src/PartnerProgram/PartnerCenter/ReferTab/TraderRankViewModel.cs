using Common.Domain.Partner;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    /// <summary>A rank of the partner program: its name, the partner's commission at it and whether it is the partner's.</summary>
    public interface ITraderRankViewModel
    {
        string Name { get; }

        string Commission { get; }

        bool IsSelected { get; }
    }

    /// <summary>A trading volume of the partner program, e.g. the volume a rank needs.</summary>
    public interface IReferralVolumeViewModel
    {
        string Title { get; }

        decimal Volume { get; }
    }

    public sealed class TraderRankViewModel : ITraderRankViewModel
    {
        public TraderRankViewModel(ITraderRank rank, IPartner partner)
        {
            Name = rank.Name;
            Commission = $"{rank.IBPercentage}%";
            IsSelected = partner.CurrentRank?.Id == rank.Id;
        }

        public string Name { get; }

        public string Commission { get; }

        public bool IsSelected { get; }
    }

    public sealed class ReferralVolumeViewModel : IReferralVolumeViewModel
    {
        public ReferralVolumeViewModel(string title, decimal volume)
        {
            Title = title;
            Volume = volume;
        }

        public string Title { get; }

        public decimal Volume { get; }
    }
}
