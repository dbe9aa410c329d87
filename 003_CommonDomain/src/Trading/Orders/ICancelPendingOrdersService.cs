/*
 * Cancels pending orders, either all or a given set, and raises IsBusyChanged when IsBusy flips.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Trading.Orders
{
	public interface ICancelPendingOrdersService
	{
		bool IsBusy { get; }
		
		void CancelAll();
		event Action IsBusyChanged;
		void Cancel(IEnumerable<IOrder> orders);
	}
}
