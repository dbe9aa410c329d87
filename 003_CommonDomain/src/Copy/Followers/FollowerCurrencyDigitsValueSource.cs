/*
 * Supplies the number of decimal digits in the follower's parent account deposit currency. Cached
 * values are invalidated when the follower changes, a parent account is updated or the
 * repository's ready state changes.
 */
using System;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.CId.Account;
using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers
{
	public interface IFollowerCurrencyDigitsValueSource : IValueSource<int>, IDisposable
	{
	}

	[Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.PerDependency, "Copy", typeof(IFollowerCurrencyDigitsValueSource))]
	public class FollowerCurrencyDigitsValueSource : AbstractValueSource<int>, IFollowerCurrencyDigitsValueSource, IDisposable
	{
		private readonly IFollower _follower;
		private readonly IParentAccountsRepository _parentAccountsRepository;
		private int? _latestValue;

		public FollowerCurrencyDigitsValueSource(IFollower follower, IParentAccountsRepository parentAccountsRepository)
		{
			_follower = follower;
			_parentAccountsRepository = parentAccountsRepository;

			_follower.Updated += Invalidate;

			_parentAccountsRepository.AccountUpdated += Invalidate;
			_parentAccountsRepository.IsReadyChanged += Invalidate;
		}

		/// <summary>
		/// Null while the repository is not ready or no parent account is found for the follower.
		/// </summary>
		private ICIdTraderAccount? ParentAccount => _parentAccountsRepository.IsReady
			? _parentAccountsRepository.FindParentAccount(_follower)
			: default(ICIdTraderAccount);

		public override int Value
		{
			get
			{
				// Falls back to the last digits read. For example, once an account reporting 0
				// digits has been read, later reads still return 0 while the repository is not
				// ready.
				if (ParentAccount == null && _latestValue != null)
				{
					return _latestValue.Value;
				}

				if (ParentAccount == null)
				{
					// Default when no parent account has been seen yet.
					return 2;
				}

				_latestValue = ParentAccount.DepositCurrencyDigits;
				return _latestValue.Value;
			}
		}

		public void Dispose()
		{
			_follower.Updated -= Invalidate;

			_parentAccountsRepository.IsReadyChanged -= Invalidate;
			_parentAccountsRepository.AccountUpdated -= Invalidate;
		}
	}
}
