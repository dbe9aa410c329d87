/*
 * Real-time events for an order being created, cancelled or filled, each with its own argument
 * type.
 */
using System;

namespace Common.Domain.Trading.Orders
{
	public interface IOrderRepositoryRealTimeEventsProvider
	{
		event Action<IOrder> OrderCreated;
		event Action<OrderCancelledEventArgs> OrderCancelled;
		event Action<OrderFilledEventArgs> OrderFilled;
	}
}
