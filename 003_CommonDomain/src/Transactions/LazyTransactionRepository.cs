using System;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Repositories.Collections;
using Common.Domain.Trade;
using Common.Domain.Trading;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Transactions
{
	/// <summary>
	/// The signed-in account's balance changes (deposits, withdrawals, bonuses), asked of the trading server on first
	/// use and then followed through its execution events; a new account starts unloaded.
	/// </summary>
	[Export(InstanceKind.Single, typeof(ILazyTransactionRepository))]
	public class LazyTransactionRepository : ILazyTransactionRepository
	{
		private readonly IServerCommunicator _communicator;
		private readonly RepositoryItemsCollection<ITransaction> _transactions = new RepositoryItemsCollection<ITransaction>();
		private bool _isLoading;
		private bool _isLoaded;

		public LazyTransactionRepository(IServerCommunicator communicator)
		{
			_communicator = communicator;
			_communicator.NotReady += () =>
			{
				_isLoaded = false;
				_transactions.Clear();
			};
			_communicator.RegisterCallback<ProtoExecutionEvent>((executionEvent, _) =>
			{
				if (_isLoaded && executionEvent.DepositWithdraw != null && _transactions.All(t => t.Id != executionEvent.DepositWithdraw.BalanceHistoryId))
					_transactions.Add(ToTransaction(executionEvent.DepositWithdraw));
			});
		}

		public event Action IsLoadingChanged;

		public bool IsLoading => _isLoading;

		public IRepositoryItems<ITransaction> Transactions => _transactions;

		public void LoadTransactionsIfNeeded()
		{
			if (_isLoaded || _isLoading || !_communicator.IsReady)
				return;
			SetLoading(true);
			var request = new ProtoBalanceHistoryListReq
			{
				TraderId = _communicator.CurrentTraderAccount?.TraderId ?? 0, FromTimestamp = 0, ToTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
			};
			_communicator.SendRequestAsPromise(request).Completed += result =>
			{
				if (result.Succeed && result.Response is ProtoBalanceHistoryListRes list)
				{
					_isLoaded = true;
					_transactions.Clear();
					_transactions.AddRange(list.DepositWithdraw.Select(ToTransaction).ToList());
				}
				SetLoading(false);
			};
		}

		private void SetLoading(bool value)
		{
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
	}
}
