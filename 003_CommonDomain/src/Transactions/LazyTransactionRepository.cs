using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Repositories.Collections;
using Common.Domain.Trade;
using Common.Domain.Trading;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Transactions
{
	/// <summary>
	/// The signed-in account's balance changes (deposits, withdrawals) and bonus changes, asked of the trading server on
	/// first use and then followed through its execution events. Once asked for, they are asked again each time the
	/// connection becomes ready (the first sign-in, an account switch); the requests go out from the main thread, where
	/// their replies come (the tabs ask from the UI thread).
	/// </summary>
	[Export(InstanceKind.Single, typeof(ILazyTransactionRepository))]
	public class LazyTransactionRepository : ILazyTransactionRepository
	{
		private readonly IServerCommunicator _communicator;
		private readonly IMainThreadDispatcher _mainThread;
		private readonly RepositoryItemsCollection<ITransaction> _transactions = new RepositoryItemsCollection<ITransaction>();
		private bool _isWanted;
		private bool _isLoading;
		private bool _isLoaded;
		private int _load;

		public LazyTransactionRepository(IServerCommunicator communicator, IMainThreadDispatcher mainThread)
		{
			_communicator = communicator;
			_mainThread = mainThread;
			_communicator.NotReady += () =>
			{
				// A reply still to come is the previous account's.
				_load++;
				_isLoaded = false;
				_transactions.Clear();
				SetLoading(false);
			};
			_communicator.Ready += () =>
			{
				if (_isWanted)
					Load();
			};
			_communicator.RegisterCallback<ProtoExecutionEvent>((executionEvent, _) =>
			{
				// A change during the load may be missing from its reply.
				if ((_isLoaded || _isLoading) && executionEvent.DepositWithdraw != null && _transactions.All(t => t.Id != executionEvent.DepositWithdraw.BalanceHistoryId))
					_transactions.Add(ToTransaction(executionEvent.DepositWithdraw));
			});
		}

		public event Action IsLoadingChanged;

		public bool IsLoading => _isLoading;

		public IRepositoryItems<ITransaction> Transactions => _transactions;

		public void LoadTransactionsIfNeeded() => _mainThread.TryExecuteSyncOrSchedule(() =>
		{
			_isWanted = true;
			Load();
		}, PublicCancellationToken.None);

		/// <summary>Asks for the balance history, then the bonus history; the list takes both.</summary>
		private void Load()
		{
			if (_isLoaded || _isLoading || !_communicator.IsReady)
				return;
			SetLoading(true);
			var load = ++_load;
			var traderId = _communicator.CurrentTraderAccount?.TraderId ?? 0;
			var to = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			_communicator.SendRequestAsPromise(new ProtoBalanceHistoryListReq { TraderId = traderId, FromTimestamp = 0, ToTimestamp = to }).Completed += balance =>
				_communicator.SendRequestAsPromise(new ProtoBonusHistoryListReq { TraderId = traderId, FromTimestamp = 0, ToTimestamp = to }).Completed += bonus =>
				{
					if (load != _load)
						return;
					if (balance.Response is ProtoBalanceHistoryListRes changes)
					{
						var bonuses = (bonus.Response as ProtoBonusHistoryListRes)?.BonusDepositWithdraw ?? new List<ProtoBonusDepositWithdraw>();
						_isLoaded = true;
						_transactions.AddRange(changes.DepositWithdraw.Select(ToTransaction).Concat(bonuses.Select(ToTransaction))
							.Where(loaded => _transactions.All(t => t.Id != loaded.Id)).ToList());
					}
					SetLoading(false);
				};
		}

		private void SetLoading(bool value)
		{
			if (_isLoading == value)
				return;
			_isLoading = value;
			IsLoadingChanged.Raise();
		}

		/// <summary>A balance change of the server (ProtoChangeBalanceType is the domain's type plus one).</summary>
		public static ITransaction ToTransaction(ProtoDepositWithdraw change)
		{
			var money = (decimal) Math.Pow(10, change.MoneyDigits == 0 ? 2 : change.MoneyDigits);
			return new Transaction
			{
				Id = change.BalanceHistoryId,
				TransactionTime = TradingProtoConverter.ToUtcDateTime(change.ChangeBalanceTimestamp),
				ChangeBalanceType = (ChangeBalanceType) Math.Max(0, (int) change.OperationType - 1),
				TransactionType = change.Delta >= 0 ? TransactionType.Deposit : TransactionType.Withdraw,
				Amount = change.Delta / money,
				Balance = change.Balance / money,
				ExternalNote = string.IsNullOrEmpty(change.ExternalNote) ? change.Comment : change.ExternalNote,
				Equity = change.Equity / money
			};
		}

		/// <summary>
		/// A bonus change of the server: the manager's and the introducing broker's bonus together, listed as a
		/// non-withdrawable bonus given or taken back; its balance is the bonus after the change.
		/// </summary>
		public static ITransaction ToTransaction(ProtoBonusDepositWithdraw change)
		{
			var money = (decimal) Math.Pow(10, change.MoneyDigits == 0 ? 2 : change.MoneyDigits);
			var delta = change.ManagerDelta + change.IbDelta;
			return new Transaction
			{
				Id = change.BonusHistoryId,
				TransactionTime = TradingProtoConverter.ToUtcDateTime(change.ChangeBonusTimestamp),
				ChangeBalanceType = change.OperationType == ProtoChangeBonusType.BONUS_WITHDRAW
					? ChangeBalanceType.BalanceWithdrawNonWithdrawableBonus : ChangeBalanceType.BalanceDepositNonWithdrawableBonus,
				TransactionType = delta >= 0 ? TransactionType.Deposit : TransactionType.Withdraw,
				Amount = delta / money,
				Balance = (change.ManagerBonus + change.IbBonus) / money,
				ExternalNote = string.IsNullOrEmpty(change.ExternalNote) ? change.Comment : change.ExternalNote
			};
		}
	}
}
