using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trading.Orders
{
	/// <summary>Cancels pending orders one command each; busy until every cancellation has answered.</summary>
	[Export(InstanceKind.Single, typeof(ICancelPendingOrdersService))]
	public class CancelPendingOrdersService : ICancelPendingOrdersService
	{
		private readonly IPendingOrderRepository _pendingOrderRepository;
		private readonly ITradeCommandFactory _tradeCommandFactory;
		private readonly ITradingCommandService _tradingCommandService;
		private int _running;

		public CancelPendingOrdersService(IPendingOrderRepository pendingOrderRepository, ITradeCommandFactory tradeCommandFactory,
			ITradingCommandService tradingCommandService)
		{
			_pendingOrderRepository = pendingOrderRepository;
			_tradeCommandFactory = tradeCommandFactory;
			_tradingCommandService = tradingCommandService;
		}

		public bool IsBusy => _running > 0;

		public event Action IsBusyChanged;

		public void CancelAll() => Cancel(_pendingOrderRepository.Items.ToList());

		public void Cancel(IEnumerable<IOrder> orders)
		{
			foreach (var order in orders.ToList())
			{
				var command = _tradeCommandFactory.CancelOrderCommand(order);
				if (_running++ == 0)
					IsBusyChanged.Raise();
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
