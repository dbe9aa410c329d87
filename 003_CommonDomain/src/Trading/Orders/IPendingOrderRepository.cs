using System;
using Common.Domain.Repositories;
using Core.Framework.Extension;
using Common.Domain.Application.Events.Simple;

namespace Common.Domain.Trading.Orders
{
	/// <summary>
	/// Pending orders only; updates go through OrderUpdatedEvent rather than a plain event.
	/// </summary>
	public interface IPendingOrderRepository : IOrderRepositoryRealTimeEventsProvider, IRepositoryForContextWatcher<IOrder>
	{
		ISimpleEvent<OrderUpdatedEventArgs> OrderUpdatedEvent { get; }

		/// <summary>
		/// Raised when order partial fill or order update failed
		/// </summary>
		event Action<OrderErrorType, IOrder> OrderError;

		/// <summary>
		/// Raised on any change of the held pending orders.
		/// </summary>
		event Action ItemsChanged;
	}
}
