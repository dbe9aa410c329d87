/*
 * Resolves the trader account that belongs to one follower from the shared copy accounts
 * repository and reports readiness only once that account can be found. Readiness is recomputed
 * whenever the repository's ready state or its account collection changes, and it is also computed
 * once in the constructor so the initial state is correct. Callers that cannot rely on readiness
 * should use GetAsync, which waits for it before reading Account.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Common.Domain.Application.Ready;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.CId.Account;
using Common.Domain.Extensions;

namespace Common.Domain.Copy.Followers
{
	public interface IFollowerAccountProvider : IReadyStatusProvider, IDisposable
	{
		ICIdTraderAccount Account { get; }
		Task<ICIdTraderAccount> GetAsync(IPublicCancellationToken cancellationToken);
	}

	[Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.PerDependency, typeof(IFollowerAccountProvider))]
	public class FollowerAccountProvider : ReadyStatusProviderBase, IFollowerAccountProvider
	{
		private readonly ICopyAccountsRepository _copyAccountsRepository;
		private readonly IFollower _follower;

		public FollowerAccountProvider(
			IFollower follower,
			ICopyAccountsRepository copyAccountsRepository)
		{
			_follower = follower;
			_copyAccountsRepository = copyAccountsRepository;

			_copyAccountsRepository.IsReadyChanged += UpdateIsReady;
			_copyAccountsRepository.Accounts.Changed += UpdateIsReady;

			UpdateIsReady();
		}

		/// <summary>
		/// Single throws when no account, or more than one account, matches the follower, so read
		/// this only after IsReady is true.
		/// </summary>
		public ICIdTraderAccount Account => _copyAccountsRepository.Accounts.Single(a => a.IsTraderAccountFor(_follower));

		public async Task<ICIdTraderAccount> GetAsync(IPublicCancellationToken cancellationToken)
		{
			await this.ReadyAsync(cancellationToken);
			return Account;
		}

		private void UpdateIsReady()
		{
			IsReady = CalculateIsReady();
		}

		private bool CalculateIsReady()
		{
			return _copyAccountsRepository.IsReady && _copyAccountsRepository.Accounts.Any(a => a.IsTraderAccountFor(_follower));
		}

		/// <summary>
		/// Detaches both handlers so the repository no longer keeps this instance alive or updates
		/// it.
		/// </summary>
		public void Dispose()
		{
			_copyAccountsRepository.IsReadyChanged -= UpdateIsReady;
			_copyAccountsRepository.Accounts.Changed -= UpdateIsReady;
		}
	}
}
