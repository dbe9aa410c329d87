/*
 * Holds a partner's referral URL base and its redirect destinations, set only in the constructor
 * and exposed through get-only properties.
 */
using Common.Domain.Application.Configuration;

namespace Common.Domain.Application
{
	public class PartnerInfo : IPartnerInfo
	{
		public PartnerInfo(string referalUrlBase, RedirectDestination[] redirectDestinations)
		{
			RedirectDestinations = redirectDestinations;
			ReferalUrlBase = referalUrlBase;
		}

		public string ReferalUrlBase { get; }
		public RedirectDestination[] RedirectDestinations { get; }
	}
}
