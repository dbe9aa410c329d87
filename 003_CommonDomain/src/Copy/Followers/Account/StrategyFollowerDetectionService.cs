/*
 * Finds the followers of a strategy provider that belong to a given parent account. The follower
 * repository is scanned. A follower matches when its strategy provider id equals the given
 * provider's id and ParentAccountCheckingService confirms the account is its parent.
 */
using System.Linq;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Account;
using Core.Container.Attributes;

namespace Common.Domain.Copy.Followers.Account
{
	[Export(InstanceKind.InstancePerDependency, typeof(IStrategyFollowerDetectionService))]
	public class StrategyFollowerDetectionService : IStrategyFollowerDetectionService
	{
		private readonly IFollowerRepository _followerRepository;
		private readonly IParentAccountCheckingService _parentAccountCheckingService;

		public StrategyFollowerDetectionService(
			IFollowerRepository followerRepository, 
			IParentAccountCheckingService parentAccountCheckingService)
		{
			_followerRepository = followerRepository;
			_parentAccountCheckingService = parentAccountCheckingService;
		}

		public bool IsStrategyIsFollowedFromAccount(IStrategyProvider strategyProvider, ICIdTraderAccount account)
		{
			// Any stops at the first matching follower.
			return _followerRepository.Followers.Any(follower =>
				   follower.StrategyProvider.Id == strategyProvider.Id &&
				   _parentAccountCheckingService.CheckIfAccountIsParentForFollower(account, follower));
		}

		public IFollower FindFollowerForStrategyProvider(IStrategyProvider strategyProvider, ICIdTraderAccount account)
		{
			// SingleOrDefault returns null when no follower matches. It throws
			// InvalidOperationException if two or more followers match the same strategy and
			// parent account.
			return _followerRepository.Followers.SingleOrDefault(follower =>
				   follower.StrategyProvider.Id == strategyProvider.Id &&
				   _parentAccountCheckingService.CheckIfAccountIsParentForFollower(account, follower));
		}
	}
}
