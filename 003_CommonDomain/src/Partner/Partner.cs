/*
 * Read-only bundle carried by PartnerResponse: all ranks, the current rank and this month's USD
 * volume. AllRanks stores the given sequence itself, so a lazy sequence is evaluated again on each
 * enumeration.
 */
namespace Common.Domain.Partner
{
	using System.Collections.Generic;

	public class Partner : IPartner
	{
		public Partner(IEnumerable<ITraderRank> allRanks, ITraderRank currentRank, decimal currentMonthVolumeInUsd)
		{
			AllRanks = allRanks;
			CurrentRank = currentRank;
			CurrentMonthVolumeInUsd = currentMonthVolumeInUsd;
		}

		public IEnumerable<ITraderRank> AllRanks { get; }
		public ITraderRank CurrentRank { get; }
		public decimal CurrentMonthVolumeInUsd { get; }
	}
}
