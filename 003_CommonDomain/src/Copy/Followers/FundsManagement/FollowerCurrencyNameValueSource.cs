/*
 * Supplies the follower's parent account deposit currency name and remembers the last non-null
 * name it returned. Cached values are invalidated on follower updates, parent account updates and
 * readiness changes.
 */
using System;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.CId.Account;
using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.FundsManagement
{
	public interface IFollowerCurrencyNameValueSource : IValueSource<string>
	{
	}

	[Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.PerDependency, "Copy", typeof(IFollowerCurrencyNameValueSource))]
	public class FollowerCurrencyNameValueSource : AbstractValueSource<string>, IFollowerCurrencyNameValueSource, IDisposable
	{
		private readonly IFollower _follower;
		private readonly IParentAccountsRepository _parentAccountsRepository;
		private string? _latestNotNullValue;

		public FollowerCurrencyNameValueSource(IFollower follower, IParentAccountsRepository parentAccountsRepository)
		{
			_follower = follower;
			_parentAccountsRepository = parentAccountsRepository;

			_follower.Updated += Invalidate;

			_parentAccountsRepository.AccountUpdated += Invalidate;
			_parentAccountsRepository.IsReadyChanged += Invalidate;
		}

		private ICIdTraderAccount? ParentAccount => _parentAccountsRepository.IsReady
			? _parentAccountsRepository.FindParentAccount(_follower)
			: default(ICIdTraderAccount);

		/// <summary>
		/// Returns the current currency when a parent account is available; otherwise returns the
		/// remembered name, which stays null until a currency has been read at least once.
		/// </summary>
		public override string Value
		{
			get
			{
				var value = ParentAccount?.DepositCurrency;
				if (value != null)
					_latestNotNullValue = value;
				return value ?? _latestNotNullValue;
			}
		}

		public void Dispose()
		{
			_follower.Updated -= Invalidate;

			_parentAccountsRepository.AccountUpdated -= Invalidate;
			_parentAccountsRepository.IsReadyChanged -= Invalidate;
		}
	}
}
