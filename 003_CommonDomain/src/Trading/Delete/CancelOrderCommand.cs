/*
 * Sends a cancel request for one pending order, keeping only the order's id and passing its symbol
 * to the base command.
 */
using Common.Domain.Connection;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Orders;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Domain.Trading.Delete
{
	/// <summary>Cancels a pending order.</summary>
	public class CancelOrderCommand : TradeCommandBase, ICancelOrderCommand
	{
		public CancelOrderCommand(IServerCommunicator communicator, IOrder order) : base(communicator, order.Symbol)
		{
			OrderId = order.Id;
		}

		public long OrderId { get; }

		protected override object CreateRequest() => new ProtoCancelOrderReq { OrderId = OrderId };
	}
}
