/*
 * Fills in a follower's parent account parameters from the copy accounts repository when its
 * trader account carries a parent account id. A missing account, or an account without a parent
 * id, leaves the follower unchanged.
 */
using System;
using System.Linq;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.CId.Account;
using Common.Domain.Extensions;

namespace Common.Domain.Copy.Followers
{
	public interface IFollowerParentAccountParametersInitService
	{
		void TryInitParentAccountParameters(IFollower follower);
	}

	[Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.PerDependency, typeof(IFollowerParentAccountParametersInitService))]
	public class FollowerParentAccountParametersInitService : IFollowerParentAccountParametersInitService
	{
		private readonly ICopyAccountsRepository _copyAccountsRepository;

		public FollowerParentAccountParametersInitService(ICopyAccountsRepository copyAccountsRepository)
		{
			_copyAccountsRepository = copyAccountsRepository;
		}

		public void TryInitParentAccountParameters(IFollower follower)
		{
			ICIdTraderAccount? traderAccount;
			try
			{
				// SingleOrDefault returns null when no account matches and throws
				// InvalidOperationException when several match.
				traderAccount = _copyAccountsRepository.Accounts.SingleOrDefault(account => account.IsTraderAccountFor(follower));
			}
			catch (InvalidOperationException)
			{
				// CTXM-12296 hack due duplicated accounts main slave is exists.
				var accounts = _copyAccountsRepository.Accounts;
				// Logs every account and the follower's login, plant and environment so that
				// duplicate matches can be traced; the follower is left without parameters.
				_logger.Info("Presented accounts: " + accounts.Select(a => $"login={a.TraderLogin} plantid={a.PlantId} env={a.Environment} brokerName={a.BrokerName}").JoinToString(","));
				_logger.Info($"Search for follower: login={follower.TraderLogin} plantid={follower.PlantId} env={follower.Environment}");
				_logger.DevError("CTXM-12296 duplicated accounts");
				return;
			}

			if (traderAccount?.ParentAccountId == null)
			{
				return;
			}

			// Takes plant and environment from the trader account rather than the follower;
			// SetParentAccountParameters then raises the follower's Updated event.
			var parameters = new ParentAccountParameters(traderAccount.ParentAccountId.Value, traderAccount.PlantId, traderAccount.Environment);
			follower.SetParentAccountParameters(parameters);
		}

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FollowerParentAccountParametersInitService));
	}
}
