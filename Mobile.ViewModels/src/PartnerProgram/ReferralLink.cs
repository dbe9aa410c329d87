using Common.Domain.Application.Configuration;
using Common.Domain.Partner;

namespace Mobile.ViewModels.PartnerProgram
{
    /// <summary>The partner's referral link: the broker's referral address with the partner's id.</summary>
    public static class ReferralLink
    {
        /// <summary>Null while the user has no partner id (is not a partner).</summary>
        public static string Create(IPartnerInfo partnerInfo, ICTraderIBParametersStorage ibParametersStorage)
        {
            var partnerId = ibParametersStorage.GetPartnerIdParameter();
            return string.IsNullOrEmpty(partnerId) ? null : $"{partnerInfo.ReferalUrlBase.TrimEnd('/')}/?partnerId={System.Uri.EscapeDataString(partnerId)}";
        }
    }
}
