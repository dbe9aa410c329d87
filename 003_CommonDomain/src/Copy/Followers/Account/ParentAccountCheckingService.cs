/*
 * Decides whether a trader account is the parent account of a follower. It compares the account
 * with the follower's stored parent parameters: trader id, plant id and environment. A follower
 * without parent parameters never has a parent match.
 */
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Account;
using Core.Container.Attributes;

namespace Common.Domain.Copy.Followers.Account
{
	[Export(InstanceKind.InstancePerDependency, typeof(IParentAccountCheckingService))]
	public class ParentAccountCheckingService : IParentAccountCheckingService
	{
		public bool CheckIfAccountIsParentForFollower(ICIdTraderAccount parent, IFollower follower)
		{
			if (!follower.ParentAccountParameters.HasValue)
			{
				return false;
			}
			// Reaching this line means ParentAccountParameters has a value, so Value cannot throw.
			return CheckIfAccountIsMatchingParentParameters(parent, follower.ParentAccountParameters.Value);
		}

		public bool CheckIfAccountIsMatchingParentParameters(ICIdTraderAccount parent, ParentAccountParameters parameters)
		{
			// All three must be equal. For example, the same trader id on a different environment
			// does not match.
			return parent.TraderId == parameters.TraderId &&
				   parent.PlantId == parameters.PlantId &&
				   parent.Environment == parameters.Environment;
		}
	}
}
