/*
 * Loading-aware order store adding Cleared, OrdersAdded, OrderUpdated and OrderError events on top
 * of the real-time created, cancelled and filled events.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Repositories;

namespace Common.Domain.Trading.Orders
{
	public interface IOrderRepository : ILoadingStatusProvider, IOrderRepositoryRealTimeEventsProvider
	{
		IEnumerable<IOrder> Orders { get; }

		event Action Cleared;
		event Action<IEnumerable<IOrder>> OrdersAdded;
		event Action<OrderUpdatedEventArgs> OrderUpdated;

		event Action<OrderErrorType, IOrder> OrderError;
	}
}
