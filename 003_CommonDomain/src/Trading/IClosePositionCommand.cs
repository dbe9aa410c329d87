/*
 * Closes all or part of a position; it carries the close quote, executed and submitted sizes, an
 * order id, and method name and channel strings, and raises OrderAccepted.
 */
using Common.Domain.Sizes;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Commands;

namespace Common.Domain.Trading
{
	public interface IClosePositionCommand : IAffectingPositionVolumeCommand
	{
		bool IsPartial { get; }

		Quote ClosePrice { get; }

		decimal ExecutedVolume { get; }

		long OrderId { get; }

		string MethodName { get; }

		string Channel { get; }

		Size SubmittedSize { get; }

		event OrderAcceptedEventHandler<IClosePositionCommand> OrderAccepted;
	}
}
