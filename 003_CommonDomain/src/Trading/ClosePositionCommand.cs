/*
 * Sends a close request for a position with the submitted volume. Once the server reports the
 * execution, it records the order id, executed volume and price and raises OrderAccepted.
 */
using Common.Domain.Connection;
using Common.Domain.Sizes;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Positions;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Domain.Trading
{
	/// <summary>Closes a position, wholly or the part SubmittedSize gives, at the server's current price.</summary>
	public class ClosePositionCommand : TradeCommandBase, IClosePositionCommand
	{
		public ClosePositionCommand(IServerCommunicator communicator, string methodName, IPosition position, Size size, bool isPartial)
			: base(communicator, position.Symbol)
		{
			MethodName = methodName;
			Position = position;
			SubmittedSize = size;
			IsPartial = isPartial;
		}

		public event OrderAcceptedEventHandler<IClosePositionCommand> OrderAccepted;

		public IPosition Position { get; }

		public bool IsPartial { get; }

		public Quote ClosePrice { get; private set; }

		public decimal ExecutedVolume { get; private set; }

		public long OrderId { get; private set; }

		public string MethodName { get; }

		public string Channel => "Mobile";

		public Size SubmittedSize { get; }

		protected override ErrorCode? Validate() => SizeValidation.Validate(SubmittedSize);

		/// <summary>
		/// Only the volume goes into the request; IsPartial stays on the command, and a null method
		/// name is sent as an empty string.
		/// </summary>
		protected override object CreateRequest() => new ProtoClosePositionReq
		{
			PositionId = Position.Id,
			Volume = TradingProtoConverter.ToProtoVolume(SubmittedSize.Volume),
			Channel = Channel,
			Method = MethodName ?? string.Empty
		};

		protected override void OnExecuted(ProtoExecutionEvent executionEvent)
		{
			// An execution event without an order changes nothing and raises nothing.
			if (executionEvent.Order == null)
				return;
			// The results are set before OrderAccepted so handlers read this execution's values;
			// the price takes the symbol's digits.
			OrderId = executionEvent.Order.OrderId;
			ExecutedVolume = TradingProtoConverter.FromProtoVolume(executionEvent.Order.ExecutedVolume);
			ClosePrice = new Quote(Symbol.DigitsInfo, (decimal) executionEvent.Order.ExecutionPrice);
			OrderAccepted?.Invoke(this);
		}
	}
}
