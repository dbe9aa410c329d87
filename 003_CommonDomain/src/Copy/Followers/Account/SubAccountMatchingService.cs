/*
 * Decides whether an account is a follower's own sub-account by matching trader login, environment
 * and plant id.
 */
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Account;
using Core.Container.Attributes;

namespace Common.Domain.Copy.Followers.Account
{
	[Export(InstanceKind.InstancePerDependency, typeof(ISubAccountMatchingService))]
	public class SubAccountMatchingService: ISubAccountMatchingService
	{
		public bool CheckIfAccountMatchesFollower(ICIdTraderAccount subAccount, IFollower follower)
		{
			// Unlike the parent check, this compares TraderLogin, not TraderId, and all three
			// fields must be equal.
			return 
				follower.TraderLogin  == subAccount.TraderLogin &&
				follower.Environment   == subAccount.Environment &&
				follower.PlantId   == subAccount.PlantId;
		}
	}
}
