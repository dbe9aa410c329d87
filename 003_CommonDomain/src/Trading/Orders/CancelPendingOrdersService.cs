/*
 * Cancels pending orders with one cancel command per order and reports whether any are still
 * waiting for an answer. The order list is copied on the calling thread; the commands are then
 * built, counted and sent on the main thread. Each command's completion lowers the count, and
 * IsBusyChanged fires only when the count goes from 0 to 1 or back to 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Trading.Orders
{
	/// <summary>
	/// Cancels pending orders one command each; busy until every cancellation has answered. Asked from any thread, it runs on
	/// the main thread, where the commands' promises belong.
	/// </summary>
	[Export(InstanceKind.Single, typeof(ICancelPendingOrdersService))]
	public class CancelPendingOrdersService : ICancelPendingOrdersService
	{
		private readonly IPendingOrderRepository _pendingOrderRepository;
		private readonly ITradeCommandFactory _tradeCommandFactory;
		private readonly ITradingCommandService _tradingCommandService;
		private readonly IMainThreadDispatcher _mainThread;
		/// <summary>
		/// Cancel commands sent and not yet completed.
		/// </summary>
		private int _running;

		public CancelPendingOrdersService(IPendingOrderRepository pendingOrderRepository, ITradeCommandFactory tradeCommandFactory,
			ITradingCommandService tradingCommandService, IMainThreadDispatcher mainThread)
		{
			_mainThread = mainThread;
			_pendingOrderRepository = pendingOrderRepository;
			_tradeCommandFactory = tradeCommandFactory;
			_tradingCommandService = tradingCommandService;
		}

		public bool IsBusy => _running > 0;

		public event Action IsBusyChanged;

		public void CancelAll() => _mainThread.TryExecuteSyncOrSchedule(() => CancelNow(_pendingOrderRepository.Items.ToList()), PublicCancellationToken.None);

		public void Cancel(IEnumerable<IOrder> orders)
		{
			// Copied here, so a lazy sequence is read on the caller's thread and not later on the
			// main thread.
			var list = orders.ToList();
			_mainThread.TryExecuteSyncOrSchedule(() => CancelNow(list), PublicCancellationToken.None);
		}

		private void CancelNow(IEnumerable<IOrder> orders)
		{
			foreach (var order in orders)
			{
				var command = _tradeCommandFactory.CancelOrderCommand(order);
				if (_running++ == 0)
					IsBusyChanged.Raise();
				// The completion handler is attached before the command is executed, so an answer
				// that arrives at once still lowers the count.
				command.ToPromise().Completed += _ =>
				{
					if (--_running == 0)
						IsBusyChanged.Raise();
				};
				_tradingCommandService.ExecuteCommandWithNotification(command);
			}
		}
	}
}
